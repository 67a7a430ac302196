using UnityEngine;

public class OneDirection : MonoBehaviour
{
    public float speed;       // 이동 속도.
    public float x;        // 시작 지점.
    public float y;       // 끝 지점.
    public Vector3 direction = Vector3.up;    // 이동 방향 벡터.

    // Start is called before the first frame update
    void Start()
    {

    }

    public void TransReset()
    {
        // Moves back to one unit below the parent, in local space.
        transform.localPosition = new Vector2(0, -1);
    }

    // 고정 프레임마다 호출되는 함수
    void FixedUpdate()
    {
        // 현재 위치 + 이동 방향 벡터 = 다음 위치.
        transform.position += this.direction * speed;
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillCreate : MonoBehaviour
{
    public static SkillCreate instance;

    public List<ActiveSkillList> activeSkills = new List<ActiveSkillList>();

    public Transform player;
    private Vector2 curplayer;
    public ObjectPooler BuffEffect;
    public ObjectPooler healEffect;

    private int curmoveSpeed;
    private int curhpRe;
    private int curattPlus;
    private int curhpPlus;

    [Serializable]
    public class ActiveSkillList
    {
        public ObjectPooler ActiveSkillObjects;
        public Button ActiveSkillButton;
        public Text ActiveSkillText;
        public int ActiveSkillLevel;
        public int ActiveSkillBaseDamage;
        public int BalanceDamage = 1;
        public int ActiveSkillDamage;
        public int ActiveSkillCountMax = 100;
        public int ActiveSkillCount;

        public int ActiveSkillCoolCountMax = 100;
        public int ActiveSkillCoolCount;
        public bool active;
        public bool coolTimeActive;
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;

        for (int i = 0; i < activeSkills.Count; i++)
        {
            activeSkills[i].ActiveSkillCoolCount = activeSkills[i].ActiveSkillCoolCountMax;
            activeSkills[i].coolTimeActive = false;
            activeSkills[i].ActiveSkillButton.gameObject.SetActive(false);
            if (CheckIfItemIsInInventory(i))
            {
                activeSkills[i].ActiveSkillButton.gameObject.SetActive(true);
            }
            activeSkills[i].ActiveSkillText.text = string.Empty;
            activeSkills[i].ActiveSkillButton.interactable = false;
        }
    }

    public void BuffSkillCreate(int id)
    {
        SoundManager.instance.UIButtonSound();

        if (activeSkills[id].active)
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[15]);
        }
        else if (activeSkills[id].ActiveSkillLevel * 10 < SummonManager.instance.curMp)
        {
            SummonManager.instance.curMp = SummonManager.instance.curMp - (activeSkills[id].ActiveSkillLevel * 10);
            if (!activeSkills[id].coolTimeActive)
            {
                StartCoroutine(ActiveSkillCoolTime(id));
            }
            activeSkills[id].ActiveSkillButton.interactable = false;
            if (id == 5)
            {
                StartCoroutine(UnitSearch(id, activeSkills[id].ActiveSkillDamage, 0, 0, 0, 0));
            }
            if (id == 6)
            {
                StartCoroutine(UnitSearch(id, 0, 0, 0, activeSkills[id].ActiveSkillDamage, 0));
            }
            if (id == 7)
            {
                StartCoroutine(UnitSearch(id, 0, activeSkills[id].ActiveSkillDamage, 0, 0, 0));
            }
            if (id == 8)
            {
                StartCoroutine(ActiveSkillTime(id, 1f));
            }
            if(id == 9)
            {
                BuffSkillAni(id);
            }
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[15]);
        }


    }

    public void BuffSkillAni(int id)
    {
        GameObject[] Units = GameObject.FindGameObjectsWithTag("Unit");

        if (id == 8 && Units.Length > 0)
        {
            int i = UnityEngine.Random.Range(0, Units.Length);
            Units[i].GetComponent<PlayerParams>().HPUp(activeSkills[id].ActiveSkillDamage);

            GameObject healAni = healEffect.GetPooledObject();
            healAni.transform.SetParent(Units[i].transform);
            healAni.SetActive(true);
            healAni.transform.position = new Vector2(Units[i].transform.position.x, Units[i].transform.position.y - 0.015f);

            GameObject plusHeal = UnitManager.instance.demageHeal.GetPooledObject();
            plusHeal.transform.SetParent(Units[i].transform);
            plusHeal.SetActive(true);
            plusHeal.GetComponentInChildren<Text>().text = "" + Mathf.Round(activeSkills[id].ActiveSkillDamage);
            plusHeal.transform.position = new Vector2(Units[i].transform.position.x, Units[i].transform.position.y + 1.0f);
        }

        if (id == 9)
        {
            for (int i = 0; i < Units.Length; i++)
            {
                Units[i].GetComponent<PlayerParams>().HPUp(activeSkills[id].ActiveSkillDamage);

                GameObject healAni = healEffect.GetPooledObject();
                healAni.transform.SetParent(Units[i].transform);
                healAni.SetActive(true);
                healAni.transform.position = new Vector2(Units[i].transform.position.x, Units[i].transform.position.y - 0.015f);

                GameObject plusHeal = UnitManager.instance.demageHeal.GetPooledObject();
                plusHeal.transform.SetParent(Units[i].transform);
                plusHeal.SetActive(true);
                plusHeal.GetComponentInChildren<Text>().text = "" + Mathf.Round(activeSkills[id].ActiveSkillDamage);
                plusHeal.transform.position = new Vector2(Units[i].transform.position.x, Units[i].transform.position.y + 1.0f);
            }
        }
    }

    IEnumerator UnitSearch(int id, int attPlus, int hpPlus, int hpRe, int attSpeed, int moveSpeed)
    {
        activeSkills[id].active = true;

        GameObject[] Units = GameObject.FindGameObjectsWithTag("Unit");

        for (int i = 0; i < Units.Length; i++)
        {
            PlayerParams unitParams = Units[i].GetComponent<PlayerParams>();
            UnitFSM fsm = Units[i].GetComponent<UnitFSM>();
            GameObject buffEffect = BuffEffect.GetPooledObject();
            buffEffect.transform.SetParent(fsm.transform);
            buffEffect.SetActive(true);
            buffEffect.gameObject.GetComponent<SpriteRenderer>().color = BuffColor(id);
            buffEffect.gameObject.GetComponent<Destroyself>().BuffSkillSetAcitve(activeSkills[id].ActiveSkillCountMax);
            buffEffect.transform.position = new Vector2(Units[i].transform.position.x, Units[i].transform.position.y - 0.015f);
            if (id == 5)
            {
                buffEffect.transform.localScale = Vector3.one;
                unitParams.attackMinSkillPlusReceive = attPlus;
            }
            if (id == 6)
            {
                buffEffect.transform.localScale = Vector3.one * 1.25f;
                fsm.attackSkillAniSpeed = attSpeed;
            }
            if (id == 7)
            {
                buffEffect.transform.localScale = Vector3.one * 1.5f;
                unitParams.maxHpSkillPlusReceive = hpPlus;
            }
            unitParams.InitParams();
        }

        for (int i = 0; i < UpgradeManager.instance.UpgradeDatas.Count; i++)
        {
            UpgradeManager.instance.UpgradeDatas[i].GetComponent<UpgradeData>().PlusHPATTUpdate(id, true);
        }

        yield return new WaitForSeconds(activeSkills[id].ActiveSkillCountMax);

        activeSkills[id].active = false;
        if (!activeSkills[id].coolTimeActive)
        {
            activeSkills[id].ActiveSkillButton.interactable = true;
        }

        GameObject[] Units01 = GameObject.FindGameObjectsWithTag("Unit");

        for (int i = 0; i < Units01.Length; i++)
        {
            PlayerParams unitParams = Units01[i].GetComponent<PlayerParams>();
            UnitFSM fsm = Units01[i].GetComponent<UnitFSM>();
            
            if (id == 5)
            {
                unitParams.attackMinSkillPlusReceive = 0;
            }
            if (id == 6)
            {
                fsm.attackSkillAniSpeed = 0;
            }
            if (id == 7)
            {
                unitParams.maxHpSkillPlusReceive = 0;
            }

            unitParams.InitParams();
        }

        for (int i = 0; i < UpgradeManager.instance.UpgradeDatas.Count; i++)
        {
            UpgradeManager.instance.UpgradeDatas[i].GetComponent<UpgradeData>().PlusHPATTUpdate(id, false);
        }
    }

    private bool CheckIfItemIsInInventory(int skill)
    {
        for (int i = 0; i < SkillManager.instance.Skills.Count; i++)
        {
            if (skill == SkillManager.instance.Skills[i].ID)
            {
                return true;
            }
        }
        return false;
    }

    public void ActiveSkillReady(int id)
    {
        if (!activeSkills[id].coolTimeActive)
        {
            StartCoroutine(ActiveSkillCoolTime(id));
        }
        activeSkills[id].ActiveSkillButton.interactable = false;
        if (id == 10)
        {
            StartCoroutine(PassiveSkillActive(id, 0, 0, 0, 0, activeSkills[id].ActiveSkillDamage, true));
        }
        if (id == 11)
        {
            StartCoroutine(PassiveSkillActive(id, 0, 0, activeSkills[id].ActiveSkillDamage, 0, 0, true));
        }
        if (id == 12)
        {
            for (int i = 0; i < activeSkills.Count; i++)
            {
                if (activeSkills[i].ActiveSkillCoolCountMax > 0)
                {
                    activeSkills[i].ActiveSkillCoolCountMax = activeSkills[i].ActiveSkillCoolCountMax - activeSkills[id].ActiveSkillDamage;
                    activeSkills[i].ActiveSkillCoolCount = activeSkills[i].ActiveSkillCoolCount - activeSkills[id].ActiveSkillDamage;
                }
            }
        }
        if (id == 13)
        {
            StartCoroutine(PassiveSkillActive(id, activeSkills[id].ActiveSkillDamage, 0, 0, 0, 0, true));
        }
        if (id == 14)
        {
            StartCoroutine(PassiveSkillActive(id, 0, activeSkills[id].ActiveSkillDamage, 0, 0, 0, true));
        }
    }

    public void PassiveSkillOff(int id)
    {
        if (id == 10)
        {
            StartCoroutine(PassiveSkillActive(id, 0, 0, 0, 0, 0, false));
        }
        if (id == 11)
        {
            StartCoroutine(PassiveSkillActive(id, 0, 0, 0, 0, 0, false));
        }
        if (id == 12)
        {
            for (int i = 0; i < activeSkills.Count; i++)
            {
                activeSkills[i].ActiveSkillCoolCountMax = activeSkills[i].ActiveSkillCoolCountMax + activeSkills[id].ActiveSkillDamage;
                if (activeSkills[i].ActiveSkillCoolCountMax < 0)
                {
                    activeSkills[i].ActiveSkillCoolCountMax = 0;
                }
            }
        }
        if (id == 13)
        {
            StartCoroutine(PassiveSkillActive(id, 0, 0, 0, 0, 0, false));
        }
        if (id == 14)
        {
            StartCoroutine(PassiveSkillActive(id, 0, 0, 0, 0, 0, false));
        }
    }

    IEnumerator PassiveSkillActive(int id, int attPlus, int hpPlus, int hpRe, int coolTime, int moveSpeed, bool onOff)
    {
        yield return new WaitForSeconds(0.5f);
        // Kept for members who join later, also when no unit is out yet.
        if (id == 10) curmoveSpeed = moveSpeed;
        if (id == 11) curhpRe = hpRe;
        if (id == 13) curattPlus = attPlus;
        if (id == 14) curhpPlus = hpPlus;
        GameObject[] Units = GameObject.FindGameObjectsWithTag("Unit");
        for (int i = 0; i < Units.Length; i++)
        {
            PlayerParams unitParams = Units[i].GetComponent<PlayerParams>();
            UnitFSM fsm = Units[i].GetComponent<UnitFSM>();
            if (id == 10)
            {
                fsm.moveSkillAniSpeed = moveSpeed;
                fsm.moveSkillPlusSpeed = moveSpeed;
            }
            if (id == 11) 
            {
                unitParams.passiveHPReSkillReceive = hpRe;
            }
            if (id == 13)
            {
                unitParams.passiveattackMinSkillPlusReceive = attPlus;
            }
            if (id == 14)
            {
                unitParams.passivemaxHpSkillPlusReceive = hpPlus;
            }
            unitParams.InitParams();
        }
        if (id == 13 || id == 14)
        {
            for (int i = 0; i < UpgradeManager.instance.UpgradeDatas.Count; i++)
            {
                UpgradeManager.instance.UpgradeDatas[i].GetComponent<UpgradeData>().PlusHPATTUpdate(id, onOff);
            }
        }
    }

    public void PassiveSkillActiveUpdate()
    {
        GameObject[] Units = GameObject.FindGameObjectsWithTag("Unit");
        for (int i = 0; i < Units.Length; i++)
        {
            PlayerParams unitParams = Units[i].GetComponent<PlayerParams>();
            UnitFSM fsm = Units[i].GetComponent<UnitFSM>();

            fsm.moveSkillAniSpeed = curmoveSpeed;
            fsm.moveSkillPlusSpeed = curmoveSpeed;

            unitParams.passiveHPReSkillReceive = curhpRe;

            unitParams.passiveattackMinSkillPlusReceive = curattPlus;
            unitParams.passivemaxHpSkillPlusReceive = curhpPlus;
            Debug.Log(curattPlus);

            unitParams.InitParams();
        }

        for (int i = 0; i < SkillManager.instance.SkillSlotAmount; i++)
        {
            if (PlayerPrefs.GetInt("SkillManager" + i) == 13 || PlayerPrefs.GetInt("SkillManager" + i) == 14)
            {
                for (int j = 0; j < UpgradeManager.instance.UpgradeDatas.Count; j++)
                {
                    UpgradeManager.instance.UpgradeDatas[j].GetComponent<UpgradeData>().PlusHPATTUpdate(PlayerPrefs.GetInt("SkillManager" + i), true);
                }
            }
        }
    }

    public void ActiveSkillCreate(int id)
    {
        SoundManager.instance.UIButtonSound();

        if (activeSkills[id].ActiveSkillLevel * 10 < SummonManager.instance.curMp)
        {
            SummonManager.instance.curMp = SummonManager.instance.curMp - (activeSkills[id].ActiveSkillLevel * 10);
            if (!activeSkills[id].coolTimeActive)
            {
                StartCoroutine(ActiveSkillCoolTime(id));
            }
            activeSkills[id].ActiveSkillButton.interactable = false;
            if (id == 0)
            {
                SummonManager.instance.SummmonSkill(activeSkills[id].ActiveSkillLevel, activeSkills[id].ActiveSkillDamage);
            }
            if (id == 1)
            {
                StartCoroutine(ActiveSkillTime(id, 0.5f));
            }
            if (id == 2)
            {
                StartCoroutine(ActiveSkillTime(id, 0.2f));
            }
            if (id == 3)
            {
                StartCoroutine(ActiveSkillTime(id, 0.7f));
            }
            if (id == 4)
            {
                StartCoroutine(ActiveSkillTime(id, 0.3f));
            }
        }
        else
        {
            CostManager.instance.TextInfoScreen(TranslationManager.instance.textInfo[15]);
        }


    }

    private void ActiveSkillAni(int id)
    {
        player = GameObject.FindWithTag("Player").transform;
        curplayer = player.position;

        GameObject skill = activeSkills[id].ActiveSkillObjects.GetPooledObject();

        float randomSpawnX = UnityEngine.Random.Range(-2.5f, 2.5f);
        float randomSpawnY = UnityEngine.Random.Range(-5.0f, 3.0f);

        if (skill.GetComponent<ActiveSkill>() != null)
        {
            skill.GetComponent<ActiveSkill>().damage = activeSkills[id].ActiveSkillDamage;
            skill.GetComponent<ActiveSkill>().skillDamage = true;
            skill.GetComponent<ActiveSkill>().skillId = id;
        }
        skill.SetActive(true);
        if (id == 1)
        {
            skill.GetComponent<PlayerParams>().attackMinPlusReceive = activeSkills[id].ActiveSkillDamage;
            skill.GetComponent<PlayerParams>().InitParams();
            skill.GetComponent<UnitFSM>().Reseting();
        }
        if (id == 3)
        {
            if (player.gameObject.GetComponent<PlayerFSM>().curEnemy != null)
            {
                skill.transform.position = player.gameObject.GetComponent<PlayerFSM>().curEnemy.position;
            }
        }
        else
        {
            skill.transform.position = new Vector3(curplayer.x + randomSpawnX, curplayer.y + randomSpawnY, 0);
        }
    }

    IEnumerator ActiveSkillTime(int id, float speed)
    {
        activeSkills[id].ActiveSkillButton.interactable = false;

        if (id == 8)
        {
            BuffSkillAni(id);
        }
        else
        {
            ActiveSkillAni(id);
        }

        activeSkills[id].ActiveSkillCount++;

        yield return new WaitForSeconds(speed);

        if (activeSkills[id].ActiveSkillCount == 2)
        {
            StartCoroutine(ActiveSkillTime(id, speed));
        }

        else if (activeSkills[id].ActiveSkillCount < activeSkills[id].ActiveSkillCountMax)
        {
            StartCoroutine(ActiveSkillTime(id, speed));
        }
        else
        {
            yield return new WaitForSeconds(speed);
            activeSkills[id].ActiveSkillCount = 0;
            if (!activeSkills[id].coolTimeActive)
            {
                activeSkills[id].ActiveSkillButton.interactable = true;
            }
        }
    }

    IEnumerator ActiveSkillCoolTime(int id)
    {
        activeSkills[id].coolTimeActive = true;
        activeSkills[id].ActiveSkillButton.interactable = false;

        yield return new WaitForSeconds(1.0f);

        activeSkills[id].ActiveSkillCoolCount--;

        if (activeSkills[id].ActiveSkillCoolCount > 0)
        {
            TimeSpan t = TimeSpan.FromSeconds(activeSkills[id].ActiveSkillCoolCount);
            string ss = string.Format("{0:D2}:{1:D2}",
                                t.Minutes,
                                t.Seconds);
            activeSkills[id].ActiveSkillText.text = ss;
            StartCoroutine(ActiveSkillCoolTime(id));

            PlayerPrefs.SetInt("curseconds01_" + id, activeSkills[id].ActiveSkillCoolCount);
        }
        else
        {
            activeSkills[id].ActiveSkillText.text = string.Empty;
            activeSkills[id].coolTimeActive = false;
            activeSkills[id].ActiveSkillCoolCount = activeSkills[id].ActiveSkillCoolCountMax;
            if(!activeSkills[id].active)
            {
                activeSkills[id].ActiveSkillButton.interactable = true;
            }
        }
    }
    private Color BuffColor(int id)
    {
        Color color = new Color32(0, 0, 0, 0);
        if (id == 999)
        {
            color = new Color32(255, 255, 255, 255);
        }
        else if (id == 999)
        {
            color = new Color32(126, 255, 126, 255);
        }
        else if (id == 7)
        {
            color = new Color32(248, 239, 127, 255);
        }
        else if (id == 6)
        {
            color = new Color32(131, 188, 255, 255);
        }
        else if (id == 999)
        {
            color = new Color32(110, 97, 229, 255);
        }
        else if (id == 999)
        {
            color = new Color32(255, 129, 129, 255);
        }
        else if (id == 5)
        {
            color = new Color32(212, 69, 69, 255);
        }
        return color;
    }
}

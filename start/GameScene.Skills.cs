using UnityEngine;
using UnityEngine.UI;

// Skills area. Objects it makes that others may look up at runtime: "SkillManager" (SkillManager,
// Skills, SkillDatabase), "SkillCreate", the skill buttons "SkillButton0".."SkillButton14" (in
// "SkillButtons" on the canvas), and in the skill panel ui.Screen[3] "UI_SkillScreen" with
// "SkillScroll" (the six skill slots) and "SkillResetButton". The reroll asks first in
// ui.SkillResetScreen ("SkillResetYes" / "SkillResetNo"). No statics for other areas.
public static partial class Scenes
{
    /// <summary>
    /// The skills: the skill panel with its six slots and the reroll, the fifteen skill buttons on the
    /// field with their effects, and the buff and heal effects.
    /// </summary>
    static void GameSkills()
    {
        // SkillCreate is made first, so its Start hides the buttons before SkillManager's Start
        // loads the saved skills and shows theirs.
        SkillCreate create = Build.Add<SkillCreate>("SkillCreate");
        create.BuffEffect = Pool("BuffEffect", BuffEffect(), 6, create.transform);
        create.healEffect = Pool("healEffect", HealEffect(), 6, create.transform);

        // Per skill id: 0-4 active (0 summons units, 1 bubbles, 2-4 strike around the player),
        // 5-9 buffs and heals, 10-14 passive. Damage is base × level × BalanceDamage. For 1-4
        // countMax is the number of strikes a cast, for 5-7 the buff's seconds, for 8 the heals.
        string[] methods = { "ActiveSkillCreate", "ActiveSkillCreate", "ActiveSkillCreate", "ActiveSkillCreate", "ActiveSkillCreate",
            "BuffSkillCreate", "BuffSkillCreate", "BuffSkillCreate", "BuffSkillCreate", "BuffSkillCreate" };
        int[] baseDamage = { 10, 5, 3, 10, 8, 2, 1, 10, 2, 5, 1, 1, 1, 2, 10 };
        int[] countMax = { 1, 3, 10, 5, 8, 60, 60, 60, 5, 1, 1, 1, 1, 1, 1 };
        int[] coolMax = { 60, 30, 30, 30, 30, 90, 90, 90, 60, 60, 10, 10, 10, 10, 10 };
        ObjectPooler[] effects =
        {
            null,
            Pool("Bubbles", Bubble(), 3, create.transform),
            Pool("Blizzards", SkillEffect("Blizzard", 0.5f, 1f), 10, create.transform),
            Pool("Thunders", SkillEffect("Thunder", 0.3f, 0.6f), 5, create.transform),
            Pool("Meteors", SkillEffect("Meteor", 0.6f, 1f), 8, create.transform)
        };
        Transform buttons = Build.Obj("SkillButtons", canvas).transform;
        for (int id = 0; id < 15; id++)
        {
            Button button = id < methods.Length
                ? Build.Button("SkillButton" + id, buttons, create, methods[id], id)
                : Build.Add<Button>("SkillButton" + id, buttons);
            button.gameObject.AddComponent<Image>();
            SkillCreate.ActiveSkillList skill = new SkillCreate.ActiveSkillList();
            skill.ActiveSkillButton = button;
            skill.ActiveSkillText = Build.Add<Text>("Text", button.transform);
            skill.ActiveSkillObjects = id < effects.Length ? effects[id] : null;
            skill.ActiveSkillBaseDamage = baseDamage[id];
            skill.ActiveSkillCountMax = countMax[id];
            skill.ActiveSkillCoolCountMax = coolMax[id];
            create.activeSkills.Add(skill);
        }

        // The skill panel: the slots, the reroll button and the note shown while no skill is held.
        Transform skillScreen = Build.Obj("UI_SkillScreen", ui.Screen[3].transform).transform;
        Build.Obj("SkillScroll", skillScreen);
        Build.Button("SkillResetButton", skillScreen, ui, "SkillResetScreenOpen");
        ui.skillResetInfo.transform.SetParent(skillScreen);
        ui.skillResetInfo.SetActive(true);

        // SkillDatabase builds its list from Skills at Start, before SkillManager loads the skills.
        GameObject managerObj = Build.Obj("SkillManager");
        Skills skills = managerObj.AddComponent<Skills>();
        skills.skillIcon = new Sprite[15];
        for (int i = 0; i < skills.skillIcon.Length; i++)
        {
            skills.skillIcon[i] = new Sprite { name = "skillIcon" + i };
        }
        managerObj.AddComponent<SkillDatabase>();
        SkillManager manager = managerObj.AddComponent<SkillManager>();
        manager.SkillinventorySlot = Engine.Prefab(Build.Add<SkillSlot>("SkillSlot").gameObject);
        manager.SkillinventoryItem = SkillItem();

        // The question before a reroll.
        Transform reset = ui.SkillResetScreen.transform;
        Close resetClose = ui.SkillResetScreen.AddComponent<Close>();
        resetClose.thisScreen = ui.SkillResetScreen;
        Button yes = Build.Button("SkillResetYes", reset, manager, "RandomSkill");
        yes.onClick.AddPersistentListener(resetClose, "CloseParentScreen");
        Build.Button("SkillResetNo", reset, resetClose, "CloseParentScreen");
    }

    /// <summary>
    /// A skill as the panel shows it: the whole item is its lock button; the mp cost sits in "mp",
    /// and the lock mark shows while it is locked.
    /// </summary>
    static GameObject SkillItem()
    {
        SkillData data = Build.Add<SkillData>("SkillItem");
        data.thisButton = data.gameObject.AddComponent<Button>();
        data.SkillIcon = Build.Add<Image>("SkillIcon", data.transform).gameObject;
        data.mp = Build.Obj("mp", data.transform);
        data.mpText = Build.Add<Text>("mpText", data.mp.transform);
        Build.Fill(data);
        return Engine.Prefab(data.gameObject);
    }

    /// <summary>
    /// A strike: ActiveSkill on the root, the animation on a child whose clip deals the damage
    /// through EffectAni and then hides the root again.
    /// </summary>
    static GameObject SkillEffect(string name, float hitTime, float length)
    {
        ActiveSkill skill = Build.Add<ActiveSkill>(name);
        EffectAni effect = Build.Add<EffectAni>("Effect", skill.transform);
        effect.gameObject.AddComponent<SpriteRenderer>();
        effect.gameObject.AddComponent<Animator>().AddClip(name, length, (hitTime, "SkillDamage"), (length, "selfDestroy"));
        effect.thisObj = skill.gameObject;
        effect.activeSkill = skill;
        return Engine.Prefab(skill.gameObject);
    }

    /// <summary>
    /// Bubble shot: a small ally that chases an enemy, bursts on it with the skill's damage as its
    /// attack, and bursts by itself after a while if it finds none.
    /// </summary>
    static GameObject Bubble()
    {
        UnitFSM fsm = Build.Add<UnitFSM>("Bubble");
        GameObject go = fsm.gameObject;
        fsm.bubbleEffect = true;
        fsm.UnitAniName = "Bubble";
        PlayerParams bubble = go.AddComponent<PlayerParams>();
        bubble.maxHpReceive = 10;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<CircleCollider2D>();
        Animator animator = go.AddComponent<Animator>();
        animator.AddClip("UIdleAniBubble", 3f, (3f, "BubbleDeadAni"));
        animator.AddClip("UWalkAniBubble", 1f);
        animator.AddClip("UAttAniBubble", 0.6f, (0.1f, "AttStart"), (0.3f, "AttackCalculate"), (0.5f, "AttEnd"), (0.6f, "BubbleDead"));
        fsm.disposableTimeBarTurnOff = Build.Obj("disposableTime", go.transform);
        fsm.disposableTimeBar = Build.Add<Image>("disposableTimeBar", fsm.disposableTimeBarTurnOff.transform);
        bubble.HpTurnoff = Build.Obj("HpTurnoff", go.transform);
        bubble.hpBar = Build.Add<Image>("hpBar", bubble.HpTurnoff.transform);
        return Engine.Prefab(go);
    }

    /// <summary>The buff mark under a unit; Destroyself hides it when the buff ends.</summary>
    static GameObject BuffEffect()
    {
        GameObject buff = Build.Obj("BuffEffect");
        buff.AddComponent<SpriteRenderer>();
        buff.AddComponent<Destroyself>();
        return Engine.Prefab(buff);
    }

    /// <summary>The heal glow under a unit, hidden again when its clip ends.</summary>
    static GameObject HealEffect()
    {
        GameObject heal = Build.Obj("HealEffect");
        heal.AddComponent<SpriteRenderer>();
        heal.AddComponent<Close>();
        heal.AddComponent<Animator>().AddClip("HealEffect", 1f, (1f, "CloseScreen"));
        return Engine.Prefab(heal);
    }
}

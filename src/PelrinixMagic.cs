/*
 * Declares only fields for a MonoBehaviour, grouped into seven blocks, plus an empty constructor.
 * Each block has one GameObject field, further GameObject references, public bool flags, and, for
 * many entries, a private bool next to a UI Image, with AudioClip fields alongside. Unity
 * serializes the public fields, so their values come from the Inspector or the saved scene. The
 * private fields are not serialized and start at false, 0 or null each time the component is
 * created.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PelrinixMagic : MonoBehaviour
{
    /// <summary>
    /// Has no initializer and is public, so it starts at 0 unless a different value is saved in the
    /// Inspector, and a saved value overrides any default set in code.
    /// </summary>
    public float delayTimer;
    public GameObject FireSkills;
    public GameObject FireSkill_1_Fireball;
    public bool FireSkill_1_Use;
    /// <summary>
    /// Private bools like this one are not serialized, so each new instance starts with the flag
    /// false no matter what the scene holds.
    /// </summary>
    bool FireSkill_1_Cooldown;
    public Image FireSkill_1_CooldownImage;
    bool F_S_1_castSound;
    public AudioClip FireSkill_1_CastSound;
    public bool FireSkill_2_Use;
    public GameObject FireShield_lvl_3;
    public GameObject FireShield_lvl_4;
    public GameObject FireShield_lvl_5;
    public Image FireSkill_2_Off_Button;
    /// <summary>
    /// Private float timers start at 0 on every new instance, because Unity neither saves nor
    /// restores them.
    /// </summary>
    float FireSkill_2_ManaTimer;
    public AudioClip FireSkill_2_CastSound;
    float F2delayTimer;
    bool f_s_2_sound;
    public bool FireSkill_3_Use;
    public GameObject FireSkill_3_Fireball;
    public AudioClip FireSkill_3_CastSound;
    float FireSkill_3_SoundTimer;
    float FStimer;




    public GameObject IceSkills;
    public GameObject IceHammer;
    public GameObject IceHammerDestroy;
    public bool IceSkill_1_Use;
    bool IceSkill_1_Cooldown;
    public Image IceSkill_1_CooldownImage;
    public AudioClip IceSkill_1_CastSound;
    bool ICE_S_1_castSound;
    public bool IceSkill_2_Use;
    float IceSkill_2_Timer;
    public Transform IceSkill_2_Spawn;
    

    public bool IceSkill_3_Use;
    /// <summary>
    /// Unlike the private timers in the other blocks, this timer is public, so its starting value
    /// can be saved with the scene and need not be 0.
    /// </summary>
    public float IceSkill_3_Timer;
    public GameObject IceSkill_3_Thorn;
    /// <summary>
    /// A serialized array whose length and entries are set in the Inspector, so its size is
    /// whatever the scene saved.
    /// </summary>
    public Transform[] IceSkill_3_Spawns;
    bool IceSkill_3_Cooldown;
    public Image IceSkill_3_CooldownImage;
    public AudioClip IceSkill_3_CastSound;


    public GameObject LightningSkills;
    public GameObject LightningSkill_1_Lightning;
    public bool LightningSkill_1_Use;
    bool LightningSkill_1_Cooldown;
    public Image LightningSkill_1_CooldownImage;
    bool LightningSkill_1_IsSpawn;
    public AudioClip Lightning_Cast;

    public GameObject LightningSkill_2_Lightning;
    public bool LightningSkill_2_Use;
    bool LightningSkill_2_Cooldown;
    public Image LightningSkill_2_CooldownImage;
    public Transform LightningSkill_2_SpawnUp_8;
    public Transform LightningSkill_2_SpawnDown_8;
    public Transform LightningSkill_2_SpawnUp_4;
    public Transform LightningSkill_2_SpawnUp_10;
    public Transform LightningSkill_2_SpawnDown_4;
    public Transform LightningSkill_2_SpawnDown_10;
    public Transform LightningSkill_2_SpawnUp_16;
    public Transform LightningSkill_2_SpawnDown_16;

    public bool LightningSkill_3_Use;
    public GameObject LightningSkill_3;
    public Transform LightningSkill_3_Position;
    public AudioClip LightningSkill_3_Cycle;

    public GameObject WindSkills;
    public GameObject WindSkill_Boomerang;
    public bool WindSkill_1_Use;
    bool WindSkill_1_Cooldown;
    public Image WindSkill_1_CooldownImage;

    public bool WindSkill_2_Use;
    public GameObject WindSkill_2_Tornado;
    public GameObject Windkill_WindBlade;
    public Image WindSkill_2_Off_Button;
    float WindSkill_2_ManaTimer;
    float WindSkill_2_Timer;
    public AudioClip WindSkill_2_Cycle;
    

    public bool WindSkill_3_Use;
    public GameObject WindSkill_3_Tornado;
    float WindSkill_3_Timer;
    public AudioClip WindSkill_3_Cycle;




    public GameObject StoneSkills;
    public GameObject Boulder;
    public bool StoneSkill_1_Use;
    bool StoneSkill_1_Cooldown;
    public Image StoneSkill_1_CooldownImage;
    public GameObject StoneSpikes;
    public Transform StoneSpikes_Spawn;
    
    
    public bool StoneSkill_2_Use;
    bool StoneSkill_2_Cooldown;
    public Image StoneSkill_2_CooldownImage;
    /// <summary>
    /// Public, unlike the private flags of the same kind in the other blocks, so a value saved in
    /// the Inspector decides how it starts instead of it always starting false.
    /// </summary>
    public bool StoneSkill_2_IsSpawn;
    public AudioClip StoneSkill_2_Cast;


    public GameObject StoneFists;
    public bool StoneSkill_3_Use;
    bool StoneSkill_3_Cooldown;
    public Image StoneSkill_3_CooldownImage;
    public bool StoneSkill_3_IsSpawn;


    public GameObject LightSkills;
    public GameObject LightSkill_1_Ray;
    public bool LightSkill_1_Use;
    bool LightSkill_1_Cooldown;
    public Image LightSkill_1_CooldownImage;
    bool LightSkill_1_IsSpawn;
    public AudioClip LightSkill_1_Cast;

    public GameObject LightSkill_2_HealingLight;
    public bool LightSkill_2_Use;
    bool LightSkill_2_Cooldown;
    public Image LightSkill_2_CooldownImage;
    bool Lightskill_2_IsSpawn;
    public AudioClip LightSkill_2_Cast;
    

    public bool LightSkill_3_Use;
    public GameObject LightSkill_3_Sun;
    public GameObject LightSkill_3_Lightball;
    public AudioClip LightSkill_3_Cycle;



    public GameObject DarkSkills;
    public GameObject DarkSkill_1_Balls;
    public bool DarkSkill_1_Use;
    bool DarkSkill_1_Cooldown;
    public Image DarkSkill_1_CooldownImage;
    bool DarkSKill_1_IsSpawn;
    /// <summary>
    /// Public like the ice timer above, so its starting value comes from the saved scene rather
    /// than being fixed at 0.
    /// </summary>
    public float DarkSkill_1_Timer;
    public AudioClip DarkSkill_1_Cast;


    public GameObject DarkSkill_2_Sphere;
    public bool DarkSkill_2_Use;
    bool DarkSkill_2_Cooldown;
    public Image DarkSkill_2_CooldownImage;

    public GameObject DarkSkill_3_Balls;
    public bool DarkSkill_3_Use;
    bool DarkSkill_3_Cooldown;
    public Image DarkSkill_3_CooldownImage;
    bool DarkSKill_3_IsSpawn;
    public float DarkSkill_3_Timer;
    public AudioClip DarkSkill_3_Cast;


    public bool attackFor;
    float ManaTimer;
    /// <summary>
    /// Private and not serialized, so it holds null until something assigns it at runtime.
    /// </summary>
    Transform roomObj;
    float r2;


    bool fs3;
    /// <summary>
    /// Unity creates MonoBehaviour instances itself and applies serialized field values after
    /// construction, so a constructor could not see Inspector values; this one does nothing.
    /// </summary>
    public PelrinixMagic()
    {

    }











}

/*
 * Turns a fixed set of Animator parameter names into integer ids once, so callers can pass the
 * cached ids to Animator methods instead of strings.
 */
using UnityEngine;

public static class AnimatorHashes
{
    /// <summary>
    /// Each field is set in the static constructor below, which C# runs once before any member is
    /// first used, so reads never see the unset default.
    /// </summary>
    public static int f_Forward;
    public static int b_Crouch;
    public static int b_OnGround;
    public static int f_JumpLeg;
    public static int f_hands_anim;
    public static int b_KickHand;
    public static int t_FallGround;
    public static int t_GetUp;
    public static int b_Jump;
    public static int b_MachineGunMode;
    public static int f_ChooseGun;
    public static int t_Reload;
    public static int t_ChangeGun;
    public static int i_CurrentGun;
    public static int t_ReceivePunch;
    public static int f_Walking;
    public static int t_JumpOut;
    public static int f_Fear;
    public static int f_Idle;
    


    static AnimatorHashes()
    {
        f_Forward = Animator.StringToHash("Forward");
        b_Crouch = Animator.StringToHash("Crouch");
        b_OnGround = Animator.StringToHash("OnGround");
        f_JumpLeg = Animator.StringToHash("JumpLeg");
        f_hands_anim = Animator.StringToHash("hands_anim");
        b_KickHand = Animator.StringToHash("KickHand");
        t_FallGround = Animator.StringToHash("FallGround");
        t_GetUp = Animator.StringToHash("GetUp");
        b_Jump = Animator.StringToHash("Jump");
        b_MachineGunMode = Animator.StringToHash("MachineGunMode");
        // Some field names differ from the parameter string they hash, as here and with
        // Reload_gun. When a parameter is renamed in the Animator, match it against the string,
        // not the field name.
        f_ChooseGun = Animator.StringToHash("ChooseGunNumber");        
        t_Reload = Animator.StringToHash("Reload_gun");
        t_ChangeGun = Animator.StringToHash("ChangeGun");
        i_CurrentGun = Animator.StringToHash("CurrentGun");
        t_ReceivePunch = Animator.StringToHash("ReceivePunch");
        f_Walking = Animator.StringToHash("Walking");
        t_JumpOut = Animator.StringToHash("JumpOut");
        f_Fear = Animator.StringToHash("Fear");
        f_Idle = Animator.StringToHash("Idle");
      
       
    }
}

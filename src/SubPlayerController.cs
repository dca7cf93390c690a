/*
 * Controls a party follower that registers itself with CharacterManager on Start and takes each
 * direction from a FrontCharacterTraking helper keyed by its party number. OnHide makes its sprite
 * fully transparent. It becomes visible again by itself once the tracker reports it walking.
 */
using UnityEngine;

public class SubPlayerController : BaseCharacterController
{
    [SerializeField]
    [Range(0, 10)]
    [Tooltip("隊列の番号を設定してください。\n番号が若い順に整列されます。")]
    private int partyNumber = 0;

    private FrontCharacterTraking FrontTraking = new FrontCharacterTraking();

    public int PartyNumber
    {
        get { return partyNumber; }
        set { partyNumber = value; }
    }

    public int CharaDataListID { get; set; }

    /// <summary>
    /// True between OnHide and OffHide; HidePrevAlpha holds the alpha to restore.
    /// </summary>
    private bool IsInitHide;
    private float HidePrevAlpha;

    protected override void Awake()
    {
        base.Awake();

        CharaKind = eCharacterKind.Sub;
    }
    protected override void Start()
    {
        base.Start();

        CharacterManager.Instance.EntrySubPlayer(this);
    }

    protected override void UpdateNextDirectionSubPlayer(Vector3 _pos)
    {
        FrontTraking.CheckNextDirection(this, _pos, PartyNumber);
    }

    public override void ChangePartyNumber(int _number)
    {
        PartyNumber = _number;
    }

    public override int GetPartyNumber()
    {
        return PartyNumber;
    }

    public override bool UpdateDirectionSubPlayer(bool _isCall)
    {
        bool isRet = FrontTraking.UpdateFrontTraking(this, PartyNumber, _isCall);

        // The check runs after the tracker update, so the follower reappears on the same call in
        // which it starts walking.
        if (IsInitHide && FrontTraking.IsNowWalking) OffHide();

        return isRet;
    }

    public void OnHide()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        Color color = sr.color;
        // OffHide restores whatever alpha the most recent OnHide recorded.
        HidePrevAlpha = color.a;
        color.a = 0;
        sr.color = color;
        IsInitHide = true;
    }

    public void OffHide()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        Color color = sr.color;
        color.a = HidePrevAlpha;
        sr.color = color;
        IsInitHide = false;
    }

    public void SetTrakingTargetFront(bool _isActive)
    {
        FrontTraking.IsTargetFront = _isActive;
    }
}

/// <summary>
/// What a character is doing (rest, walk, sit, sign), then Action_Max (their count), in the order
/// eNpc_ActionWrap registers them.
/// </summary>
public enum eNpc_Action
{
    Action_Rest,
    Action_Walk,
    Action_SIT,
    Action_SIG,
    Action_Max,
}

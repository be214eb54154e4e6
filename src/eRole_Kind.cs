/// <summary>
/// The kind of a role on the map: the player's own, an NPC or a pet, in the order eRole_KindWrap
/// registers them.
/// </summary>
public enum eRole_Kind
{
    eRole_Kind_Role,
    eRole_Kind_Npc,
    eRole_Kind_Pet,
}

/// <summary>
/// Kinds of character picture file a ManPic_Role_Show holds, and the top slot index of the dress
/// kinds (dress 1 to 10, dress_sp 1 to 3).
/// </summary>
public enum eManPicFile
{
    mpf_dress = 0,
    mpf_dress_sp = 1,
    mpf_MoveTool = 2,
    mpf_Npc = 3,
    mpf_pet_img = 4,
    mpf_pet_dress = 5,
    mpf_dress_Max = 10,
    mpf_dress_sp_Max = 3,
}

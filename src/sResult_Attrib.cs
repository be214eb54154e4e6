/// <summary>
/// One record of Client_k1 (result table): RAL[0, result_kindx_um] takes result_master_no, and
/// RAL[result_input_position, result_kindx_um] takes result_out_int.
/// </summary>
public struct sResult_Attrib
{
    public int result_kindx_um;
    public ushort result_master_no;
    public byte result_input_position;
    public int result_out_int;
}

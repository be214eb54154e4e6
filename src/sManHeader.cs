//人物动画头
public struct sManHeader
{
	public uint  Flag;
	public ushort[,]   AniInd;
	public int  AniCount;
	public sManHeader(int aValue)
	{
		Flag = 0;
		// Each constructed header gets its own zero-filled 13 by 8 table.
		AniInd = new ushort[13, 8];
		AniCount = 0;
	}
};

/*
 * A growable byte buffer for building and parsing binary messages. Writes append at writeIndex and
 * enlarge data as needed; reads advance readIndex, so the unread bytes lie between readIndex and
 * writeIndex. Shift-based integer writers store the low byte first, while the BitConverter-based
 * ones use the machine's byte order. Write and Read(ref object) handle primitives by type code and
 * other objects field by field through reflection. Both recurse into nested records and arrays,
 * and Read sizes null arrays from ArrayAttribute. Text helpers choose an Encoding and write a one-
 * or two-byte length prefix or a fixed-size slot, or read a Base64 payload.
 */
using System;
using System.Text;
using System.Reflection;
using UnityEngine;

public class Packet {
	public static readonly Encoding Encoding_ASCII = Encoding.ASCII;
	public static readonly Encoding Encoding_UTF_8 = Encoding.GetEncoding("UTF-8"); //Unicode UTF-8, ASCII
	public static readonly Encoding Encoding_Unicode = Encoding.Unicode;
	public static readonly Encoding Encoding_Big5 = Encoding.GetEncoding("big5");
	public static readonly Encoding Encoding_GB2312 = Encoding.GetEncoding("gb2312");
	/// <summary>
	/// Selector passed to GetTextEncoding by the string helpers.
	/// </summary>
	public enum EncodingType
	{
		Unicode = 1,
		Utf8 = 2,
		System = 3,
	}
	private const int TEMP_PACKET_SIZE = 16 * 1024;

	/// <summary>
	/// Instances shared for reuse; their indices carry over between uses until Clear or
	/// MoveDataToHead resets them.
	/// </summary>
	public static Packet sendPacket = new Packet();
	public static Packet StrPacket = new Packet();
	/// <summary>
	/// Capacity usually exceeds writeIndex because GetDataSize adds headroom; only bytes before
	/// writeIndex are written content.
	/// </summary>
	private byte[] data;
	private int readIndex;
	private int writeIndex;

	public Packet() {

	}

    ~Packet()
    {
        if (data != null)
            data = null;
    }

    #region Common

    public int ReadIndex {
		get {
			return readIndex;
		}
	}

	public int WriteIndex {
		get {
			return writeIndex;
		}
	}

	public int Length	// 資料長度
	{
		get {
			// Clamped so it reports 0 rather than a negative count when readIndex has passed
			// writeIndex.
			return Mathf.Max(writeIndex - readIndex, 0);
		}
	}

	/// <summary>
	/// Rewinds readIndex so bytes can be read again; if aDec is larger than readIndex, for example
	/// 4 with readIndex 3, it logs and changes nothing.
	/// </summary>
	public void DecReadIdx(int aDec)
	{
		if (readIndex < aDec)
		{
			Debug.LogError("Packet DecReadIdx Error!! ");
			return;
		}

		readIndex -= aDec;
	}

	//自動增加資料大小
	private void GetDataSize(int newSize) {
		if (data != null && data.Length >= newSize) {
			return;
		}

		// Grows to newSize plus headroom of 32 below 64, 64 below 256, else 256; newSize 100 gives
		// 164 bytes and 300 gives 556, and Array.Resize keeps existing bytes or creates the array
		// when data is null.
		int stepSize;

		if (newSize < 64) {
            stepSize = 32;
		} else if (newSize < 256) {
            stepSize = 64;
		} else {
            stepSize = 256;
		}

        Array.Resize(ref data, newSize + stepSize);
	}

    //困短時自動往前移一段，節省記憶體
    public void MoveDataToHead()
	{
		if (data != null) {
			// Shifts the unread bytes to the front without shrinking capacity; with readIndex 10
			// and writeIndex 25, fifteen bytes move and writeIndex becomes 15.
			Array.Copy(data, readIndex, data, 0, writeIndex - readIndex);
			writeIndex = writeIndex - readIndex;
		} else {
			writeIndex = 0;
		}
		readIndex = 0;
	}

	/// <summary>
	/// Marks usdsize more bytes as consumed, then compacts.
	/// </summary>
	public void MoveDataToHead(int usdsize)
    {
        readIndex += usdsize;
        MoveDataToHead();
    }



    //清除資料
    public void Clear()
	{
		// Keeps the buffer and its old bytes; later writes overwrite them.
		readIndex = 0;
		writeIndex = 0;
	}

    #endregion

    //byte (0~255 不包含負數)
    private void WriteByte(byte value) {
		int typeSize = 1;
		GetDataSize(writeIndex + typeSize);
		data[writeIndex] = value;
		writeIndex += typeSize;
	}

	public byte ReadByte()
	{
		int typeSize = 1;
		byte value = 0;
		// Out of range, it logs and returns 0 without advancing readIndex.
		if (readIndex + typeSize <= data.Length)
		{
			value = data[readIndex];
			readIndex += typeSize;
		}
		else
			Debug.LogError("ReadByte Error !!!!!!!!!!!!!!!!!!!!!");
		return value;
	}

	//byte[] (長度為byte[]之長度,紀錄方式為byte(長度byte)first+byte[])
	public void WriteBytes(byte[] value) {
		// Four-byte little-endian length prefix and then the raw bytes, so {7,8} is written as 02
		// 00 00 00 07 08.
		WriteInt32(value.Length);
		int typeSize = value.Length;
		GetDataSize(writeIndex + typeSize);
		Buffer.BlockCopy(value, 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public byte[] ReadBytes() {
		// Reads the Int32 prefix that WriteBytes(byte[]) writes, then that many bytes.
		return ReadBytes(ReadInt32());
	}

	public byte[] ReadBytes(int length) {
		//讀byte陣列
		if (length < 0 || length > data.Length - readIndex) {
			// A negative or oversized length yields an empty array and leaves readIndex in place.
			Debug.LogError("ReadBytes Error !!!!!!!!!!!!!!!!!!!!!");
			return new byte[0];
		}
		byte[] value = new byte[length];
		Buffer.BlockCopy(data, readIndex, value, 0, length);
		readIndex += length;
		return value;
	}

	//sbyte (-128~127 包含負數)
	private void WriteSByte(sbyte value) {
		int typeSize = 1;
		GetDataSize(writeIndex + typeSize);
		data[writeIndex] = (byte)value;
		writeIndex += typeSize;
	}

	public sbyte ReadSByte() {
		int typeSize = 1;
		sbyte value = 0;
		if (readIndex + typeSize <= data.Length) {
			value = (sbyte)data[readIndex];
			readIndex += typeSize;
		}
		// Unlike ReadByte, an out-of-range read here returns 0 with no log.
		return value;
	}

	//char
	private void WriteChar(char value) {
		int typeSize = 2;
		GetDataSize(writeIndex + typeSize);
		// A char takes two bytes in BitConverter's machine order.
		Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public char ReadChar() {
		int typeSize = 2;
		char value = '\0';
		if (readIndex + typeSize <= data.Length) {
			value = BitConverter.ToChar(data, readIndex);
			readIndex += typeSize;
		}
		return value;
	}

	//bool
	private void WriteBoolean(bool value) {
		int typeSize = 1;
		GetDataSize(writeIndex + typeSize);
		if (value) {
			data[writeIndex] = 1;
		} else {
			data[writeIndex] = 0;
		}
		writeIndex += typeSize;
	}

	public bool ReadBoolean() {
		int typeSize = 1;
		bool value = false;
		if (readIndex + typeSize <= data.Length) {
			// Any nonzero byte reads as true, though WriteBoolean only writes 1 or 0.
			if (data[readIndex] != 0) {
				value = true;
			} else {
				value = false;
			}
			readIndex += typeSize;
		}
		return value;
	}

	//ushort
	private void WriteUInt16(ushort value) {
		int typeSize = 2;
		GetDataSize(writeIndex + typeSize);
		// Low byte first: 0x1234 is written as 34 12.
		data[writeIndex++] = (byte)(value & 0xff);
		data[writeIndex++] = (byte)((value >> 8) & 0xff);
	}

	public ushort ReadUInt16() {
		int typeSize = 2;
		ushort value = 0;
		if (readIndex + typeSize <= data.Length) {
			value = (ushort)(data[readIndex] + (data[readIndex + 1] << 8));
			readIndex += typeSize;
		}
		return value;
	}

	//short
	private void WriteInt16(short value) {
		int typeSize = 2;
		GetDataSize(writeIndex + typeSize);
		data[writeIndex++] = (byte)(value & 0xff);
		data[writeIndex++] = (byte)((value >> 8) & 0xff);
	}

	public short ReadInt16() {
		int typeSize = 2;
		short value = 0;
		if (readIndex + typeSize <= data.Length) {
			// The short cast restores the sign, so FF FF sums to 65535 and becomes -1.
			value = (short)(data[readIndex] + (data[readIndex + 1] << 8));
			readIndex += typeSize;
		}
		return value;
	}

	//uint32
	private void WriteUInt32(UInt32 value) {
		int typeSize = 4;
		GetDataSize(writeIndex + typeSize);
		data[writeIndex++] = (byte)(value & 0xff);
		data[writeIndex++] = (byte)((value >> 8) & 0xff);
		data[writeIndex++] = (byte)((value >> 16) & 0xff);
		data[writeIndex++] = (byte)((value >> 24) & 0xff);
	}

	public uint ReadUInt32() {
		int typeSize = 4;
		uint value = 0;
		if (readIndex + typeSize <= data.Length) {
			// The top byte shifted by 24 can make the int sum negative, but the uint cast keeps
			// the bits: FF FF FF FF sums to -1 and reads as 4294967295.
			value = (uint)(data[readIndex] + (data[readIndex + 1] << 8) + (data[readIndex + 2] << 16) + (data[readIndex + 3] << 24));
			readIndex += typeSize;
		}
		return value;
	}

	//int32
	private void WriteInt32(Int32 value) {
		int typeSize = 4;
		GetDataSize(writeIndex + typeSize);
		// Arithmetic shift of a negative value is masked to one byte each time, so -2 is written
		// as FE FF FF FF.
		data[writeIndex++] = (byte)(value & 0xff);
		data[writeIndex++] = (byte)((value >> 8) & 0xff);
		data[writeIndex++] = (byte)((value >> 16) & 0xff);
		data[writeIndex++] = (byte)((value >> 24) & 0xff);
	}

	public int ReadInt32() {
		int typeSize = 4;
		int value = 0;
		if (readIndex + typeSize <= data.Length) {
			value = data[readIndex] + (data[readIndex + 1] << 8) + (data[readIndex + 2] << 16) + (data[readIndex + 3] << 24);
			readIndex += typeSize;
		}
		return value;
	}

	//float single
	private void WriteSingle(float value) {
		int typeSize = 4;
		GetDataSize(writeIndex + typeSize);
		// Float and the 64-bit types use BitConverter's machine byte order, not the explicit
		// shifts above.
		Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public float ReadSingle() {
		int typeSize = 4;
		float value = 0.0f;
		if (readIndex + typeSize <= data.Length) {
			value = BitConverter.ToSingle(data, readIndex);
			readIndex += typeSize;
		}
		return value;
	}

	//uint64
	private void WriteUInt64(UInt64 value) {
		int typeSize = 8;
		GetDataSize(writeIndex + typeSize);
		Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public UInt64 ReadUInt64() {
		int typeSize = 8;
		UInt64 value = 0;
		if (readIndex + typeSize <= data.Length) {
			value = BitConverter.ToUInt64(data, readIndex);
			readIndex += typeSize;
		}
		return value;
	}

	//int64
	private void WriteInt64(Int64 value) {
		int typeSize = 8;
		GetDataSize(writeIndex + typeSize);
		Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public Int64 ReadInt64() {
		int typeSize = 8;
		Int64 value = 0;
		if (readIndex + typeSize <= data.Length) {
			value = BitConverter.ToInt64(data, readIndex);
			readIndex += typeSize;
		}
		return value;
	}

	//double
	private void WriteDouble(double value) {
		int typeSize = 8;
		GetDataSize(writeIndex + typeSize);
		Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public double ReadDouble() {
		int typeSize = 8;
		double value = 0.0f;
		if (readIndex + typeSize <= data.Length) {
			value = BitConverter.ToDouble(data, readIndex);
			readIndex += typeSize;
		}
		return value;
	}

	//string (先寫入string大小再寫入內容)
	private void WriteString(string value) {
		// Prefix is the character count; each UTF-16 code unit then takes two bytes, low byte
		// first, so "AB" is written as 02 00 41 00 42 00.
		WriteUInt16((ushort)value.Length);
		int typeSize = value.Length * 2;
		GetDataSize(writeIndex + typeSize);
		Array.Copy(Encoding_Unicode.GetBytes(value), 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public void WriteStrToChar(string value) {
		// No length prefix; reserves and copies value.Length bytes of the UTF-8 form, so "abc"
		// takes three bytes.
		int typeSize = value.Length;
		GetDataSize(writeIndex + typeSize);
		Array.Copy(Encoding_UTF_8.GetBytes(value), 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	//通用資料
	public void Write(object value) {
		IConvertible con = value as IConvertible;
		if (con != null) {
			// Type codes without a case, such as Decimal, write nothing.
			switch (con.GetTypeCode()) {
				case TypeCode.Boolean:
					WriteBoolean((bool)value);
					break;
				case TypeCode.Char:
					WriteChar((char)value);
					break;
				case TypeCode.SByte:
					WriteSByte((sbyte)value);
					break;
				case TypeCode.Byte:
					WriteByte((byte)value);
					break;
				case TypeCode.Int16:
					WriteInt16((short)value);
					break;
				case TypeCode.UInt16:
					WriteUInt16((ushort)value);
					break;
				case TypeCode.Int32:
					WriteInt32((int)value);
					break;
				case TypeCode.UInt32:
					WriteUInt32((uint)value);
					break;
				case TypeCode.Int64:
					WriteInt64((long)value);
					break;
				case TypeCode.UInt64:
					WriteUInt64((ulong)value);
					break;
				case TypeCode.Single:
					WriteSingle((float)value);
					break;
				case TypeCode.Double:
					WriteDouble((double)value);
					break;
				case TypeCode.DateTime:
					// Stored as an OLE Automation date double, which Read turns back with
					// FromOADate.
					WriteDouble(((DateTime)value).ToOADate());
					break;
				case TypeCode.String:
					WriteString((string)value);
					break;
			}
			return;
		}

		// Non-primitive values are written as their public fields in the order reflection returns
		// them, and Read walks the same list.
		FieldInfo[] fields = value.GetType().GetFields();
		for (int i = 0; i < fields.Length; i++) {
			// Array elements are written with no count, so a reader needs a preallocated array or
			// ArrayAttribute to know how many to read; a null array writes nothing.
			if (fields[i].FieldType.IsArray) {
				Array array = (Array)fields[i].GetValue(value);
				if (array != null) {
					for (int j = 0; j < array.Length; j++) {
						Write(Blank(array.GetValue(j), fields[i].FieldType.GetElementType()));
					}
				}
			} else if (!fields[i].IsLiteral)	// 略過常數欄位
            {
				Write(Blank(fields[i].GetValue(value), fields[i].FieldType));
			}
		}
	}

	// A string or record left null has no type of its own: its field's type gives a blank one.
	private static object Blank(object value, Type type) {
		// A null string becomes "" so it writes a zero prefix, and other null values become a
		// default instance of the declared type, so every field still produces bytes.
		return value ?? (type == typeof(string) ? string.Empty : Activator.CreateInstance(type));
	}

	//通用資料
	private void Read(ref object value) {
		// Mirror of Write: the incoming value's runtime type picks what to read, so a record's
		// fields left null are first given a blank value of their field's type.
		IConvertible con = value as IConvertible;
		if (con != null) {
			switch (con.GetTypeCode()) {
				case TypeCode.Boolean:
					value = ReadBoolean();
					break;
				case TypeCode.Char:
					value = ReadChar();
					break;
				case TypeCode.SByte:
					value = ReadSByte();
					break;
				case TypeCode.Byte:
					value = ReadByte();
					break;
				case TypeCode.Int16:
					value = ReadInt16();
					break;
				case TypeCode.UInt16:
					value = ReadUInt16();
					break;
				case TypeCode.Int32:
					value = ReadInt32();
					break;
				case TypeCode.UInt32:
					value = ReadUInt32();
					break;
				case TypeCode.Int64:
					value = ReadInt64();
					break;
				case TypeCode.UInt64:
					value = ReadUInt64();
					break;
				case TypeCode.Single:
					value = ReadSingle();
					break;
				case TypeCode.Double:
					value = ReadDouble();
					break;
				case TypeCode.DateTime:
					value = DateTime.FromOADate(ReadDouble());
					break;
				case TypeCode.String:
					
					// Reverses WriteString: the count of UTF-16 code units times two gives the
					// byte length.
					value = ReadString(EncodingType.Unicode, ReadUInt16() * 2, 0);
					break;
			}
			return;
		}

		FieldInfo[] fields = value.GetType().GetFields();
		for (int i = 0; i < fields.Length; i++) {
			if (fields[i].FieldType.IsArray) {
				//陣列先取得資料再塞回，因為object class不能直接塞值
				Array array = (Array)fields[i].GetValue(value);
				if (array == null) {
					//這裡是為了先new出陣列再塞值
					object[] attrs = fields[i].GetCustomAttributes(false);
					// Without an ArrayAttribute, a null array stays null and nothing is read for
					// it.
					int length = 0;
					for (int j = 0; j < attrs.Length; j++) {
						if (attrs[j].GetType() == typeof(ArrayAttribute)) {
							length = ((ArrayAttribute)attrs[j]).length;
							// The new array is stored on the object before filling, so the
							// elements set below land in that field.
							array = Array.CreateInstance(fields[i].FieldType.GetElementType(), length);
							fields[i].SetValue(value, array);
							break;
						}
					}
				}
				if (array != null) {
					for (int j = 0; j < array.Length; j++) {
						// A blank element has a runtime type, which picks the read format in the
						// recursive call.
						object obj = Blank(array.GetValue(j), fields[i].FieldType.GetElementType());
						Read(ref obj);
						array.SetValue(obj, j);
					}
				}
			} else if (!fields[i].IsLiteral) 
            {
				object obj = Blank(fields[i].GetValue(value), fields[i].FieldType);
				Read(ref obj);
				// Writes the filled value back, since a read primitive or struct is a new boxed
				// object.
				fields[i].SetValue(value, obj);
			}
		}
	}

	public T Read<T>(T defaultValue) {
		// Boxing once lets field writes on a struct land in the box that the cast then unboxes.
		object value = defaultValue;
		Read(ref value);
		return (T)value;
	}

    //Bytes
    public void WriteBytes(byte[] value, int index, int length)
    {
        // Invalid ranges are ignored silently; unlike WriteBytes(byte[]), no length prefix is
        // written.
        if (index < 0) return;
        if (length == 0) return;
        if (value == null) return;
        if (value.Length < index + length) return;

        GetDataSize(writeIndex + length);
        Array.Copy(value, index, data, writeIndex, length);
        writeIndex += length;
    }

    //Get Data
    public byte[] GetData() {
		// Returns the whole backing array including spare capacity; written content runs from
		// ReadIndex to WriteIndex.
		return data;
	}

	//Decode
	public void XOR(byte code) {
		// XORs the whole capacity, including already-read and spare bytes.
		for (int i = 0; i < data.Length; i++) {
			data[i] ^= code;
		}
	}
	public void XOR(byte code, int sz)
	{
		// Only the last sz written bytes: writeIndex 10 and sz 4 cover indices 6 to 9.
		for (int i = writeIndex - sz; i < writeIndex; i++)
		{
			data[i] ^= code;
		}
	}

    public void AddByte(byte value)
    {
        int typeSize = 1;
        GetDataSize(writeIndex + typeSize);
        // Copies the first byte of the value's two-byte short form, which is the value itself on
        // little-endian machines.
        Array.Copy(BitConverter.GetBytes((short)value), 0, data, writeIndex, typeSize);
        writeIndex += typeSize;
    }

    public void AddUshort(UInt16 value)
    {
        int typeSize = 2;
        GetDataSize(writeIndex + typeSize);
        Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
        writeIndex += typeSize;
    }
    public void AddUint(UInt32 value)
    {
        int typeSize = 4;
        GetDataSize(writeIndex + typeSize);
        Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
        writeIndex += typeSize;
    }
    public void AddUlong(UInt64 value)
    {
        int typeSize = 8;
        GetDataSize(writeIndex + typeSize);
        Array.Copy(BitConverter.GetBytes(value), 0, data, writeIndex, typeSize);
        writeIndex += typeSize;
    }
    /// <summary>
    /// Copies raw bytes from src's unread region and consumes them from src; no
    /// length prefix is written.
    /// </summary>
    public void WriteBytes(Packet src, int length)
    {
        // Raw transfer with no prefix; a zero or negative length does nothing.
        if (length <= 0) return;

        if(src.Length < length)
        {
            Debug.LogError("WriteBytes src.length to small");
            return;
        }

        GetDataSize(writeIndex + length);
        // Reads src's buffer directly and advances src.readIndex, so those bytes count as consumed
        // there.
        Array.Copy(src.data, src.readIndex, data, writeIndex, length);
        src.readIndex += length;
        writeIndex += length;
    }

	public Encoding GetTextEncoding(EncodingType encodingType)
	{
		switch (encodingType)
		{
			case EncodingType.Unicode:
				return Encoding_Unicode;
			case EncodingType.Utf8:
				return Encoding_UTF_8;
			case EncodingType.System:

				// The area is set to TW here, so System resolves to Big5.
				EArea languageEnum = EArea.TW;
				switch (languageEnum)
				{
					case EArea.TW: //Taiwan &&  Engilish
						return Encoding_Big5;
					case EArea.CN:  //CHINA
						return Encoding_GB2312;
					default:
						Debug.LogError("Undefine Encoding EArea: " + languageEnum.ToString());
						break;
				}
				break;
			default:
				break;
		}
		// Null means no usable encoding; the read and write helpers then return empty or write
		// nothing.
		return null;
	}

	public string ReadString(EncodingType encodingType, int length, int skipLength = 0)
	{
		if (data.Length <= 0)
			return string.Empty;

		Encoding encoding = GetTextEncoding(encodingType);
		if (encoding == null)
			return string.Empty;

		if (length == 0)
			return string.Empty;

		// The skip is applied before the range check and stays applied even when too few bytes
		// remain.
		readIndex += skipLength;
		string value = string.Empty;
		// If fewer than length bytes remain, the result is empty and only the skip has moved
		// readIndex.
		if (readIndex + length <= data.Length)
		{
			value = encoding.GetString(data, readIndex, length);
			readIndex += length;
		}

		return value;
	}

	public void AddString(EncodingType encodingType, string value, uint lengthType = 1)
	{
		Encoding encoding = GetTextEncoding(encodingType);
		if (encoding == null)
			return;
		byte[] strByteArray = encoding.GetBytes(value);

		// The prefix counts encoded bytes, one byte for type 1 and a UInt16 for type 2, so Unicode
		// "AB" with type 1 is 04 41 00 42 00; other types write nothing.
		switch (lengthType)
		{
			case 1:
				WriteByte((byte)strByteArray.Length);
				break;
			case 2:
				WriteUInt16((ushort)strByteArray.Length);
				break;
			default:
				return;
		}

		int typeSize = strByteArray.Length;
		GetDataSize(writeIndex + typeSize);
		Array.Copy(strByteArray, 0, data, writeIndex, typeSize);
		writeIndex += typeSize;
	}

	public void AddStringFixedSize(EncodingType encodingType, string value, int fixedSize)
	{
		Encoding encoding = GetTextEncoding(encodingType);
		if (encoding == null)
			return;

		// The terminator is encoded with the text, the prefix holds the bytes actually copied up
		// to fixedSize, and writeIndex always advances by fixedSize: Big5 "ab" in an 8-byte slot
		// writes 03 then 61 62 00 and five untouched bytes.
		value += '\0';
		byte[] strByteArray = encoding.GetBytes(value);
		int length = strByteArray.Length > fixedSize ? fixedSize : strByteArray.Length;

		WriteByte((byte)length);

		GetDataSize(writeIndex + fixedSize);
		Array.Copy(strByteArray, 0, data, writeIndex, length);
		writeIndex += fixedSize;
	}

	public string ReadSystemString()
	{
		// One-byte prefix of encoded bytes, matching AddSystemString's default lengthType.
		return ReadString(EncodingType.System, ReadByte());
	}

	public void AddSystemString(string value)
	{
		AddString(EncodingType.System, value);
	}

	public string ReadUnicodeString()
	{
		// Byte count, not character count: two UTF-16 characters are prefixed with 04.
		return ReadString(EncodingType.Unicode, ReadByte());
	}

	public void AddUnicodeString(string value)
	{
		AddString(EncodingType.Unicode, value);
	}

	public string ReadBase64String()
	{
		if (data.Length <= 0)
			return string.Empty;


		// A UInt16 byte count precedes ASCII Base64 text that may lack padding; six bytes give a
		// remainder of 2, so two '=' are added to reach eight.
		byte[] source = ReadBytes(ReadUInt16());
		int mod = source.Length % 4;
		int addCnt = mod == 0 ? 0 : 4 - mod;

		string strBase64 = Packet.Encoding_ASCII.GetString(source).PadRight(source.Length + addCnt, '=');
		string decodeData = string.Empty;
		try
		{
			// The decoded bytes are read as UTF-8; a decode failure is logged and the result stays
			// empty.
			decodeData = Packet.Encoding_UTF_8.GetString(Convert.FromBase64String(strBase64));
		}
		catch (System.ArgumentNullException)
		{
			Debug.LogError("ReadBase64String ArgumentNullException");
		}
		catch (System.FormatException)
		{
			Debug.LogError("ReadBase64String FormatException");
		}

		return decodeData;
	}
}

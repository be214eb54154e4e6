/*
 * Loads nine binary data tables through CGResource.LoadData and turns them into lookup arrays and
 * dictionaries for NPCs, events, teleport areas, talk lines, strings and story explanations. Each
 * load callback parses its table, sets its own flag in bDataLoad and calls Initializedata.
 * Initializedata goes on only once all nine flags are set, in whatever order the callbacks arrive.
 * It then allocates the working arrays, builds the teleport table, clears the runtime talk and
 * event state and fills the RAL grid from the result table. The static Get methods all reach the
 * tables through the lazily created singleton, so they return table data only after Initialize has
 * been called and every load has finished.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


	/// <summary>
	/// A MonoBehaviour singleton that owns all parsed event tables; the static accessors read them
	/// through instance rather than through a passed reference.
	/// </summary>
	public class Event_Data : MonoBehaviour
	{
		////++++++++++
		public const int cLink_event_array_max    =11;    //NPC 呼叫 event 的佇列. [0]是number.
		public const int cRandom_event_array_max  =6;     //NPC 隨機對話佇列.  
		public const int crandom_count_array      =11;    //隨機計數.
		public const int cTalk_array_max_x_const  =46;
		public const int cTalk_array_max_y_const  =5;
		/// <summary>
		/// Fixed number of explanation slots per story; the EvtExplain loader reads exactly this
		/// many entries for every story, whatever the story's Num field holds.
		/// </summary>
		public const int cOneStoryEvtIDMax        = 20;
		/// <summary>
		/// Column count of RAL: column 0 holds a record's master number and columns 1 to 20 hold
		/// values placed by result_input_position.
		/// </summary>
		public const int cRAL_Col_Max 		      = 21;		  //目的地陣列(RAL).
		/// <summary>
		/// Row count of RAL, indexed by result_kindx_um; any kindx of this value or more is outside
		/// the grid.
		/// </summary>
		public const int cRAL_Row_Max            = 25000;
		public const int cTouch_event_array_max  = 257;    //touch event.
		/// <summary>
		/// Column count of ChangePoint_array; column 0 is never filled, so at most 299 teleport
		/// entries fit.
		/// </summary>
		public const int cTeleport_Door_Max      = 300;    //teleport data.
		
		private sTouch_out_Attrib[]      touch_out_array;       //放記錄數据的表格.
		private sEvt_out_Attrib[]        evt_out_array;         //放記錄數据的表格.
		/// <summary>
		/// Slot 0 is never read from the file; records occupy indexes 1 to result_file_record_Num.
		/// </summary>
		private sResult_Attrib[]         result_array;	    	//第二階段讀寫暫存陣列.		//RAL
		private sTalk1_Attrib[]          talk1_array;           //NPC user, NPC對話
		private sTalk2_Attrib[]          talk2_array;           //NPC user, NPC對話
		private sStr_index_Attrib[]      str_index_array;       //String
		private sStr6byte_Attrib[]       str_array;             //Buffer
		/// <summary>
		/// Keyed by story ID; a duplicate ID is logged and the later record is dropped.
		/// </summary>
		private Dictionary<int, sStoryData> m_StoryData = new Dictionary<int, sStoryData>();       //Story Explain
		private sNpcAttrib[]         npc_array;             //放記錄數据的表格.
		/// <summary>
		/// Keyed by NpcID; a duplicate NpcID is logged and only the first record is kept here,
		/// though npc_array still holds both.
		/// </summary>
		System.Collections.Generic.Dictionary<int, sNpcAttrib> m_NpcAttrib = new System.Collections.Generic.Dictionary<int, sNpcAttrib>();
		
		public static bool initialized = false;
		/// <summary>
		/// Set by Initialize before loading starts so that a second call returns at once while the
		/// callbacks are still pending.
		/// </summary>
		public static bool initializzing = false;
        public int touch_out_file_record_Num { get; private set; }
        public int evt_out_file_record_Num { get; private set; }
		public int result_file_record_Num { get; private set; }
		public int talk1_record_Num { get; private set; }
		public int talk2_record_Num { get; private set; }
		public int str_index_record_Num { get; private set; }
		public int str_record_Num { get; private set; }
		public int npc_record_Num { get; private set; }

		private static Event_Data m_Instance = null;
		/// <summary>
		/// One completion flag per table, in this order: Client_k1 to Client_k7 at 0 to 6,
		/// Client_EvtExplain at 7 and Client_Npc at 8. Initializedata checks all of them.
		/// </summary>
		private bool[] bDataLoad = new bool[9];
		/// <summary>
		/// Maps an event's evt_id to its position in evt_out_array; EventIDToIndex reads it.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, int> m_EventID_To_EventIndex = new System.Collections.Generic.Dictionary<int, int>();
		/// <summary>
		/// Maps an NPC's npc_event_id to an entity of kind 1 and a teleport event's evt_id to an
		/// entity of kind 2; both share one key space.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, EventEntity> m_EventID_To_Npc_Portal = new System.Collections.Generic.Dictionary<int, EventEntity>();

		private int touch_event_array_add_um;
		private int touch_event_eventid;
		private int touch_ID;				    //接受客戶端傳過來的封包 ID 值.
		private int STime;				        //剩餘顯示對話時間.(客戶端剩餘對話時間參數)
		private int ClientEvtID;			    //System送給伺服器端的 event id.
		private int ServerEvtID;			    //伺服器送出的 收到的 event id.
		private byte[] Link_event_array = new byte[cLink_event_array_max];        //NPC 呼叫 event 的佇列. [0]是指示玩家數量.
		private byte[] Random_event_array = new byte[cRandom_event_array_max];      //NPC 隨機對話佇列,
		int[] random_count_array = new int[crandom_count_array];      //隨機計數.
		byte Point1;				    	//Event Point.1=System使用了event了.
		byte NPCTalk;				    	//展示NPC和一个user的對話
		int all_npc_id_old;		    	    //上一次說話的,對象客戶端id,如果為0,象徵上一次對話是系統事件.
		private string New_Path;			    //程式配置地點.
		private int[] touch_event_array;		//touch event.
		
		//目的地陣列(RAL).
		private int[,] RAL;		    		//RAL [21][25000].				
		private int RAL_max;			    	//第二階段讀寫資料庫的 rows 最大值,.Z

		//changepoint
		int talk_line;				    	//表示此talk對話要秀的句子總數.
		int talk_now_show_line;			    //目前顯示的對話句子編號.
		private ushort[,] ChangeP_index_array;            //String的index.	
		/// <summary>
		/// Eight rows per teleport, each teleport in its own column: 0 scene, 1 and 2 first corner,
		/// 3 and 4 second corner plus one, 5 event index, 6 varw1, 7 target taken from npc_id.
		/// </summary>
		public  int[,]    ChangePoint_array {get;private set;}		//場景傳送區配置.
		public  int    ChangePoint_array_count {get; private set;}	//場景傳送區數量.
		/// <summary>
		/// Maps a position in evt_out_array, not an evt_id, to the teleport's column in
		/// ChangePoint_array.
		/// </summary>
		private Dictionary<int,int> m_EventToChangePoint = new Dictionary<int, int>();
		private int ChangeP_index_array_count;

		private bool event_can_run_flag;   //控制Client取得遊戲演出結束資訊後，可以在執行event.
		private int TouchNPCID;            //user掀起事件的NPCID.

		//talk flag
		private byte[,] flag_array= new byte[4,4];   //傳送區的參數.
		private int[,] talk_array = new int[cTalk_array_max_x_const,cTalk_array_max_y_const];  //送出NPC對話資料包.
		private int ok_npc_player_ask_temp;      // go [0]
		private int ok_npc_player_ask_temp_old;  //上次執行的[0]
		private byte NpcWinKind;   //NPC對話框靠右邊.
		private byte NpcNamePoint; //npc talk first name.
		private byte Talk1;        //big talk
		private byte Talk2;        //touch talk
		private string TalkName1;   //Big talk Name.
		private string TalkName2;   //Touch talk Name.
		private string NpcTalkStr;  //NPC talk.
		private string NpcTalkStr1; //NPC talk.
		private string NpcTalkStr2; //NPC talk.
		private sQString NpcTalkfun;//lua回傳的npc talk
		private int Nx;              //十字架座標X.
		private int Ny;              //十字架座標Y.
		private bool NTalkEnd;       //對話結束唷
		private int TalkKind;        //對話面板不同種的範例
		private int NpcPicNum;		 //對話面板左邊的人物
		
		public struct sStoryData
		{
			public UInt16 ID;
			public string Name;
			public byte Num;
			public byte Mode;
			public sEvtyExplain[] EvtyExplain;
			
			/// <summary>
			/// Allocates the 20-entry EvtyExplain array. In C# a parameterless new on a struct
			/// skips this constructor and leaves the array null, so the loader passes an explicit
			/// 0.
			/// </summary>
			public sStoryData(UInt16 aValue = 0)
			{
				ID = aValue;
				Name = string.Empty;
				Num = 0;
				Mode = 0;
				EvtyExplain = new sEvtyExplain[cOneStoryEvtIDMax];
			}
		}
		
		public Dictionary<int, int> EventToChangePoint { get { return m_EventToChangePoint; } }
		/// <summary>
		/// Returns the cached component. If none is cached it looks for an existing Event_Data in
		/// the scene, and if there is none it creates a new GameObject named after the type and
		/// adds the component to it.
		/// </summary>
		public static Event_Data instance
		{
			get
			{
				if (null == m_Instance)
				{
					m_Instance = GameObject.FindObjectOfType<Event_Data>();
					if (null == m_Instance)
					{
						m_Instance = new GameObject(typeof(Event_Data).ToString()).AddComponent<Event_Data>();
					}
				}
				
				return m_Instance;
			}
		}

	

		/// <summary>
		/// Drops the table references and clears the story dictionary when the component is
		/// finalized, then forces a garbage collection.
		/// </summary>
		~Event_Data()
		{
			result_array = null;
			evt_out_array = null;
			touch_out_array = null;
			talk1_array = null;
			talk2_array = null;
			str_index_array = null;
			str_array = null;
			if ((null != m_StoryData) && (0 < m_StoryData.Count))
			{
				m_StoryData.Clear();
			}
			npc_array = null;
			System.GC.Collect();
		}
		
		/// <summary>
		/// Starts loading only once; calls made while loading is in progress or after initialized
		/// is set return without doing anything.
		/// </summary>
		public static void Initialize()
		{
			if(initialized)
				return;
			if(initializzing)
				return;
			initializzing = true;
			instance.LoadEveData();
		}

		/// <summary>
		/// Clears all nine flags before requesting the tables so that Initializedata waits for this
		/// round of callbacks. It does not wait for the loads itself; completion is signalled only
		/// through the callbacks.
		/// </summary>
		private void LoadEveData()
		{
			for(int i = 0; i < this.bDataLoad.Length; i++)
			{
				this.bDataLoad[i] = false;
			}

			CGResource.LoadData("Client_k1",LoadClient_k1Complete);
			CGResource.LoadData("Client_k2",LoadClient_k2Complete);
			CGResource.LoadData("Client_k3",LoadClient_k3Complete);
			CGResource.LoadData("Client_k4",LoadClient_k4Complete);
			CGResource.LoadData("Client_k5",LoadClient_k5Complete);
			CGResource.LoadData("Client_k6",LoadClient_k6Complete);
			CGResource.LoadData("Client_k7",LoadClient_k7Complete);
			CGResource.LoadData("Client_EvtExplain",LoadClient_EvtExplainComplete);
			CGResource.LoadData("Client_Npc",LoadClient_npcComplete);
		}
		
		/// <summary>
		/// Reads the result table: a 32-bit count, then per record a 32-bit kindx, 16-bit master
		/// number, one-byte input position and 32-bit value.
		/// </summary>
		private void LoadClient_k1Complete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//result_table (封包資料).
			result_file_record_Num = aReader.ReadInt32(decode);
			// Sized count plus one so records can be stored 1-based, from index 1 to the count.
			this.result_array = new sResult_Attrib[this.result_file_record_Num + 1];
			for(int m=1; m <= result_file_record_Num; m++)
			{
				result_array[m].result_kindx_um         = aReader.ReadInt32(decode);
				result_array[m].result_master_no        = aReader.ReadUInt16(decode);
				result_array[m].result_input_position   = aReader.ReadByte(decode);
				result_array[m].result_out_int          = aReader.ReadInt32(decode);
			}

			this.bDataLoad[0] = true;
			this.Initializedata();
		}
		
		private void LoadClient_k2Complete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//evt_out_table (EVENT載入資訊).
			this.evt_out_file_record_Num = aReader.ReadInt32(decode);
			// Sized count plus one, but this loop fills indexes 0 to count minus 1, so the last
			// slot stays null.
			this.evt_out_array = new sEvt_out_Attrib[this.evt_out_file_record_Num + 1];
			for(int m=0; m < this.evt_out_file_record_Num; m++)
			{
				evt_out_array[m] = new sEvt_out_Attrib();
				evt_out_array[m].evt_id         = aReader.ReadInt32(decode);
				evt_out_array[m].evt_kind_base  = aReader.ReadByte(decode);
				evt_out_array[m].evt_kind       = aReader.ReadByte(decode);
				evt_out_array[m].screen_id      = aReader.ReadInt32(decode);
				evt_out_array[m].screen_x1      = aReader.ReadUInt16(decode);
				evt_out_array[m].screen_y1      = aReader.ReadUInt16(decode);
				evt_out_array[m].screen_x2      = aReader.ReadUInt16(decode);
				evt_out_array[m].screen_y2      = aReader.ReadUInt16(decode);
				evt_out_array[m].npc_id         = aReader.ReadInt32(decode);
				evt_out_array[m].varw1          = aReader.ReadUInt16(decode);
				evt_out_array[m].varb1          = aReader.ReadByte(decode);
				evt_out_array[m].index_touch_begin = aReader.ReadInt32(decode);
				evt_out_array[m].index_touch_end   = aReader.ReadByte(decode);
				
				// Dictionary.Add throws on a duplicate evt_id, which ends this callback before its
				// flag is set.
				this.m_EventID_To_EventIndex.Add(evt_out_array[m].evt_id, m);
			}

			this.bDataLoad[1] = true;
			this.Initializedata();
		}
		
		private void LoadClient_k3Complete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//touch_out_table ( touch_array_record[array_max] ).
			this.touch_out_file_record_Num = aReader.ReadInt32(decode);
			// The loop runs from 0 through the count inclusive, so count plus one records are read
			// from the stream and every slot is filled.
			this.touch_out_array = new sTouch_out_Attrib[this.touch_out_file_record_Num + 1];
			for(int m=0; m <= this.touch_out_file_record_Num; m++)
			{
				this.touch_out_array[m] = new sTouch_out_Attrib();
				this.touch_out_array[m].touch_order	        = aReader.ReadByte(decode);
				this.touch_out_array[m].touch_even_no       = aReader.ReadUInt16(decode);
				this.touch_out_array[m].index_kind1_begin   = aReader.ReadInt32(decode);
				this.touch_out_array[m].index_kind1_end		= aReader.ReadByte(decode);
				this.touch_out_array[m].index_kind2_begin	= aReader.ReadInt32(decode);
				this.touch_out_array[m].index_kind2_end		= aReader.ReadByte(decode);
				this.touch_out_array[m].index_kind3_begin	= aReader.ReadInt32(decode);
				this.touch_out_array[m].index_kind3_end		= aReader.ReadByte(decode);
				this.touch_out_array[m].server_touch_index  = aReader.ReadInt32(decode);
			}

			this.bDataLoad[2] = true;
			this.Initializedata();
		}
		
		private void LoadClient_k4Complete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//talk1_table.
			this.talk1_record_Num = aReader.ReadInt32(decode);
			this.talk1_array = new sTalk1_Attrib[this.talk1_record_Num + 1];
			// Inclusive bound again: count plus one records, filling indexes 0 through the count.
			for (int m=0; m <= this.talk1_record_Num; m++)
			{
				this.talk1_array[m] = new sTalk1_Attrib();
				this.talk1_array[m].talk_master_no_begin = aReader.ReadInt32(decode);
				this.talk1_array[m].talk_master_no_end   = aReader.ReadByte(decode);
			}

			this.bDataLoad[3] = true;
			this.Initializedata();
		}
		
		private void LoadClient_k5Complete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//talk2_table.
			this.talk2_record_Num = aReader.ReadInt32(decode);
			this.talk2_array = new sTalk2_Attrib[this.talk2_record_Num + 1];
			// Starts at 1, so talk2_array[0] stays null; GetNpcAutoTalkStr indexes this array with
			// the talk1 begin value.
			for(int m = 1; m <= this.talk2_record_Num; m++)
			{
				talk2_array[m] = new sTalk2_Attrib();
				talk2_array[m].ok_talk_evtid = aReader.ReadInt32(decode);
				talk2_array[m].npc_player_ask = aReader.ReadByte(decode);
				// Each memo has a 16-bit length prefix followed by that many characters.
				int Length = aReader.ReadUInt16();
				talk2_array[m].talk_memo = aReader.ReadCharString(Length, decode);
			}

			this.bDataLoad[4] = true;
			this.Initializedata();
		}
		
		private void LoadClient_k6Complete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//string_index_table
			this.str_index_record_Num = aReader.ReadInt32(decode);
			this.str_index_array = new sStr_index_Attrib[this.str_index_record_Num + 1];
			// Slot 0 gets an empty object instead of file data, so index 0 returns a blank entry
			// rather than null.
			this.str_index_array[0] = new sStr_index_Attrib();
			for(int m=1; m <= this.str_index_record_Num; m++)
			{
				this.str_index_array[m] = new sStr_index_Attrib();
				this.str_index_array[m].ok_talk_evtid = aReader.ReadInt32(decode);
				int Length = aReader.ReadUInt16();
				this.str_index_array[m].str_master = aReader.ReadCharString(Length, decode);
			}

			this.bDataLoad[5] = true;
			this.Initializedata();
		}
		
		private void LoadClient_k7Complete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//string
			this.str_record_Num = aReader.ReadInt32(decode);
			this.str_array = new sStr6byte_Attrib[this.str_record_Num + 1];
			for(int m=1; m <= this.str_record_Num; m++)
			{
				// Strings in this table use a one-byte length prefix, so each is at most 255
				// characters long.
				int Length = aReader.ReadByte();
				this.str_array[m].str_memo = aReader.ReadCharString(Length, decode);
			}

			this.bDataLoad[6] = true;
			this.Initializedata();
		}

		private void LoadClient_EvtExplainComplete(string assetName, DataReader aReader)
		{
			bool decode = false;
			// The story count comes first in the stream and is counted down to zero; a count of
			// zero or less reads no stories.
			for(int Count = aReader.ReadInt32(decode);Count>0;Count--)
			{
				sStoryData Temp = new sStoryData(0);
				Temp.ID = aReader.ReadUInt16(decode);
				Temp.Name = aReader.ReadString(40, decode);
				Temp.Num = aReader.ReadByte(decode);
				Temp.Mode = aReader.ReadByte(decode);
				// Reads all 20 fixed-width entries (32-bit ID and an 80-character string) for
				// every story, so the stream stays aligned even for stories with fewer events.
				for(int Count1 = 0; Count1 < cOneStoryEvtIDMax;Count1++)
				{
					Temp.EvtyExplain[Count1].EvtID = aReader.ReadInt32(decode);
					Temp.EvtyExplain[Count1].explain = aReader.ReadString(80, decode);
				}
				// The duplicate check runs only after the whole record has been read, so skipping
				// it does not shift the read position for the next story.
				if(m_StoryData.ContainsKey(Temp.ID))
				{
					Debug.LogError("ReadClient_EvtExplain EvtExplain Duplicate , Id: "+Temp.ID);
					continue;
				}
				m_StoryData.Add(Temp.ID, Temp);
			}

			this.bDataLoad[7] = true;
			this.Initializedata();	
		}

		private void LoadClient_npcComplete(string assetName,DataReader aReader)
		{
			bool decode = false;
			//npc_table.
			this.npc_record_Num = aReader.ReadInt32(decode);
			// Records are stored 1-based; npc_array[0] stays null.
			this.npc_array = new sNpcAttrib[this.npc_record_Num + 1];
			for(int m = 1; m<=this.npc_record_Num;m++)
			{
				this.npc_array[m]= new sNpcAttrib();
				this.npc_array[m].NpcID               = aReader.ReadInt32(decode);
				this.npc_array[m].npc_event_index_id  = aReader.ReadUInt16(decode);
				this.npc_array[m].npc_event_id        = aReader.ReadInt32(decode);
				int Length = aReader.ReadByte();
				this.npc_array[m].Name = aReader.ReadCharString(Length, decode);
				this.npc_array[m].Evt_True                = aReader.ReadUInt16(decode);
				this.npc_array[m].Evt_False               = aReader.ReadUInt16(decode);
				this.npc_array[m].PIC3DID                 = aReader.ReadInt32(decode);
				this.npc_array[m].Kind                    = aReader.ReadByte(decode);
				this.npc_array[m].Sex                     = aReader.ReadByte(decode);
				this.npc_array[m].Age                     = aReader.ReadByte(decode);
				this.npc_array[m].AssEvt_True             = aReader.ReadByte(decode);   //skill 屬性.
				this.npc_array[m].AssEvt_False            = aReader.ReadByte(decode);   //skill 屬性.
				this.npc_array[m].NpcSceneID              = aReader.ReadUInt16(decode); //SceneID.
				this.npc_array[m].NpcSceneX               = aReader.ReadUInt16(decode); //目的X.
				this.npc_array[m].NpcSceneY               = aReader.ReadUInt16(decode); //目的Y.	
				this.npc_array[m].npc_to_fase             = aReader.ReadByte(decode);   //haveto fase.
				this.npc_array[m].NpcWalk                 = aReader.ReadByte(decode);   //NPC走法.
				this.npc_array[m].NpcSpeed                = aReader.ReadByte(decode);   //速度.
				this.npc_array[m].NpcDistance             = aReader.ReadByte(decode);   //簡易居家,總之兩格.
				this.npc_array[m].NpcEvtID                = aReader.ReadUInt16(decode); //trigger an event.
				this.npc_array[m].NpcMode                 = aReader.ReadByte(decode);   //模式,library, building,area,penal,item
				this.npc_array[m].NpcSize                 = aReader.ReadByte(decode);   //NPC的大小,一般為1
				this.npc_array[m].time_kind               = aReader.ReadByte(decode);   //時間種類.
				this.npc_array[m].begin_m                 = aReader.ReadByte(decode);
				this.npc_array[m].begin_d                 = aReader.ReadByte(decode);
				this.npc_array[m].begin_h                 = aReader.ReadByte(decode);
				this.npc_array[m].begin_q                 = aReader.ReadByte(decode);
				this.npc_array[m].end_m                   = aReader.ReadByte(decode);
				this.npc_array[m].end_d                   = aReader.ReadByte(decode);
				this.npc_array[m].end_h                   = aReader.ReadByte(decode);
				this.npc_array[m].end_q                   = aReader.ReadByte(decode);
				this.npc_array[m].talk_sort_um            = aReader.ReadByte(decode);
				this.npc_array[m].npc_free_talk           = aReader.ReadInt32(decode);   //npc_talk_master index.
				this.npc_array[m].talk_sort               = aReader.ReadByte(decode);
				this.npc_array[m].shine                   = aReader.ReadByte(decode);
				this.npc_array[m].Vision                  = aReader.ReadByte(decode);
				this.npc_array[m].NpcVarB2                = aReader.ReadByte(decode);
				this.npc_array[m].NpcVarW1                = aReader.ReadUInt16(decode); //布林 0 或1
				this.npc_array[m].NpcVarW2                = aReader.ReadUInt16(decode); //0 or 1
				this.npc_array[m].NpcVarI1                = aReader.ReadInt32(decode);  //index.
				this.npc_array[m].NpcName_Npcid           = aReader.ReadInt32(decode);
				this.npc_array[m].NpcName_strid           = aReader.ReadInt32(decode);
				if(m_NpcAttrib.ContainsKey(this.npc_array[m].NpcID))
				{
					Debug.LogError("ReadClient_npc NcpData Duplicate , Id: "+this.npc_array[m].NpcID);
				}
				else
				{
					m_NpcAttrib.Add(this.npc_array[m].NpcID, this.npc_array[m]);
				}
 				// Added without a duplicate check, unlike m_NpcAttrib above; a repeated
 				// npc_event_id makes Dictionary.Add throw, so the flag for this table is never
 				// set.
 				m_EventID_To_Npc_Portal.Add(this.npc_array[m].npc_event_id, new EventEntity(1, this.npc_array[m]));
			}
			
			this.bDataLoad[8] = true;
			this.Initializedata();
		}
		
		/// <summary>
		/// Runs after every table callback but returns until all nine flags are true, so only the
		/// last callback to arrive carries out the steps below.
		/// </summary>
		private void Initializedata()
		{
			for(int Count = 0; Count < this.bDataLoad.Length; ++Count)
			{
				if (this.bDataLoad[Count] == false)
				{
					return;
				}
			}

			// These arrays are allocated here, not in field initializers, so CleanData and
			// make_changepoint_array must run after this point.
			RAL = new int[cRAL_Col_Max, cRAL_Row_Max];          //目的地陣列(RAL).
			touch_event_array = new int[cTouch_event_array_max];//touch event.
			ChangePoint_array = new int[8, cTeleport_Door_Max];  //場景傳送區配置.
			
			//變成傳送區陣列.
			this.make_changepoint_array();
			// CleanData clears touch_event_array, which exists only after the allocation above;
			// calling it earlier would dereference null.
			this.CleanData();
			this.InitEvt();
			//讀初始化余的EVENT資料檔.
			this.read_evt_file();
			//資料讀取完成，開始Event流程
			this.event_can_run_flag=true;
			// Marks the data ready for later Initialize calls; initializzing is left as it was.
			Event_Data.initialized = true;
		}
		
		/// <summary>
		/// Makes two passes over the event table: a counting pass and a fill pass that lays
		/// teleport events into ChangePoint_array columns.
		/// </summary>
		private void make_changepoint_array()
		{
			this.ChangePoint_array_count = 0;
			this.ChangeP_index_array_count = 0;
			int prev_screen_id=0;  //換頁計號.
			int Count = 0;
			// The counting pass checks only evt_kind == 1, while the fill pass below also requires
			// evt_kind_base == 1, so ChangePoint_array_count can be larger than the number of
			// columns filled.
			for (Count = 0; Count < evt_out_file_record_Num; Count++)
			{
				//觸發為傳送區 && 為傳送區檢查數量
				if (evt_out_array[Count].evt_kind!=1) continue;
				this.ChangePoint_array_count = this.ChangePoint_array_count +1;
				// Counts runs of consecutive records with the same screen: kind-1 records on
				// screens 5, 5, 7, 5 give ChangePoint_array_count 4 and ChangeP_index_array_count
				// 3. A first screen of 0 does not start a run, because prev_screen_id starts at 0.
				if (prev_screen_id != evt_out_array[Count].screen_id)
				{
					prev_screen_id = evt_out_array[Count].screen_id;
					this.ChangeP_index_array_count=this.ChangeP_index_array_count+1;
				}
			}
			
			// Resets every cell, so no column from an earlier build survives.
			for (Count = 0; Count < this.ChangePoint_array.GetLength(0); Count++)
			{
				for (int Count1 = 0; Count1 < this.ChangePoint_array.GetLength(1); Count1++)
				{
					this.ChangePoint_array[Count, Count1] = 0;
				}
			}
			
			//實際把資料加入陣列.
			int teleport_number=0;
			for (Count = 0; Count < this.evt_out_file_record_Num; Count++)
			{
				//卡片種類為event(1),event是teleport(1).
				if( (evt_out_array[Count].evt_kind_base==1)&&(evt_out_array[Count].evt_kind==1) )
				{
					// Incremented before use, so the first teleport lands in column 1 and column 0
					// stays zero. A 300th teleport would go past the last column.
					teleport_number = teleport_number + 1;
					ChangePoint_array[0, teleport_number] = this.evt_out_array[Count].screen_id;    //當前所在的場景編號.
					ChangePoint_array[1, teleport_number] = this.evt_out_array[Count].screen_x1;
					ChangePoint_array[2, teleport_number] = this.evt_out_array[Count].screen_y1;
					// The second corner is stored one past the value read from the table; for
					// example, x2 = 10 is stored as 11.
					ChangePoint_array[3, teleport_number] = this.evt_out_array[Count].screen_x2 + 1;
					ChangePoint_array[4, teleport_number] = this.evt_out_array[Count].screen_y2 + 1;
					// The position in evt_out_array, which is also the key added to
					// m_EventToChangePoint below.
					ChangePoint_array[5, teleport_number] = Count;                                  //index of event array.trigger all series.
					ChangePoint_array[6, teleport_number] = this.evt_out_array[Count].varw1;
					ChangePoint_array[7, teleport_number] = this.evt_out_array[Count].npc_id;       //目的 [地 場景編號]
					m_EventToChangePoint.Add(Count, teleport_number);
					// A teleport evt_id that matches an NPC's npc_event_id already in this map
					// makes Add throw.
					m_EventID_To_Npc_Portal.Add(evt_out_array[Count].evt_id, new EventEntity(2, evt_out_array[Count]));
				}        //MAX 300.
			}
		}
		
		//====================== 子系統 ================================
		//清除所有(用來允許執行新場景EVENT流程.
		private void CleanData()
		{
			// -1 marks that no talk entry is in progress yet; InitEvt sets the same values again.
			this.ok_npc_player_ask_temp=-1;
			this.ok_npc_player_ask_temp_old=-1;
			this.all_npc_id_old=0;
			// Default coordinates for Nx and Ny before any talk places them.
			this.Nx = 240; this.Ny = 130;
			
			int a, c;
			int count_a = this.talk_array.GetLength(0);
			int count_c = this.talk_array.GetLength(1);
			for (a= 0; a<count_a; a++)
			{
				// Column 0 of talk_array is skipped, so only columns 1 to 4 of each row are
				// zeroed.
				for (c= 1; c<count_c; c++)
				{
					this.talk_array[a,c]=0;
				}
			}
			count_a = this.touch_event_array.Length;
			for (a= 0; a<count_a; a++)
			{
				touch_event_array[a]=0;
			}
			count_a = this.flag_array.GetLength(0);
			count_c = this.flag_array.GetLength(1);
			for (a= 0; a<count_a; a++)
			{
				for (c= 0; c<count_c; c++)
				{
					this.flag_array[a,c]=0;
				}
			}
		}
		
		//event「兩個子陣列」初始化。
		private void InitEvt()
		{
			// Clears the link and random event queues and resets the talk state; Initializedata
			// calls it after CleanData.
			int Count;
			//link event陣列
			int link_event_array_count = this.Link_event_array.Length;
			for (Count = 0; Count < link_event_array_count; Count++)
			{
				Link_event_array[Count]=0;
			}
			
			//隨機事件陣列.
			int random_event_array_count = this.Random_event_array.Length;
			for (Count = 0; Count < random_event_array_count; Count++)
			{
				Random_event_array[Count]=0;
			}
			this.Talk1=0;
			this.Talk2=0;
			this.ok_npc_player_ask_temp=-1;
			this.ok_npc_player_ask_temp_old=-1;
			// NpcNamePoint starts at 1, not 0.
			this.NpcNamePoint=1;
		}




//讀event_out_table
		private void read_evt_file()
		{
			// With an empty result table RAL keeps its freshly allocated zeros and RAL_max is not
			// updated.
			if(result_file_record_Num>0)
			{
				//記錄陣列最大Row.
				this.RAL_max=this.result_array[this.result_file_record_Num].result_kindx_um+1;
				// Loading continues after this log; any record whose kindx is 25000 or more then
				// throws IndexOutOfRangeException in the fill loop below.
				if(this.RAL_max>=cRAL_Row_Max )
				{
					Debug.LogError("read_evt_file RAL rows is too small !! Max:"+this.RAL_max);
				}
				//讀前先初始化陣列.
				for (int Count = 0; Count < this.RAL.GetLength(0); Count++)
				{
					// Clears all 21 × 25000 cells before the result records are placed.
					for (int Count1 = 0; Count1 < this.RAL.GetLength(1); Count1++)    //RAL[0-20][index_um] =evt_id .
					{
						this.RAL[Count, Count1] = 0;
					}
				}	
				//此陣列之用途，為將出去的封包值紀錄下來，封包[ral_um][index?] = value.
				for (int Count = 1; Count <= result_file_record_Num; Count++)
				{
					//本地封包組合.
					RAL[0, result_array[Count].result_kindx_um] = result_array[Count].result_master_no;      //索引值
					// Example: a record with kindx 7, master 3, position 2 and value 99 sets
					// RAL[0,7] = 3 and RAL[2,7] = 99. Position must be 0 to 20, and position 0
					// overwrites the master number just written.
					RAL[result_array[Count].result_input_position, result_array[Count].result_kindx_um] = result_array[Count].result_out_int;   //內容值.
				}
			}
		}

		/// <summary>
		/// Valid indices run from 1 to npc_record_Num; 0 gives null. Only the upper bound is
		/// checked, so a negative index throws IndexOutOfRangeException.
		/// </summary>
		public static bool GetNpcData(int npcIdx, out sNpcAttrib npc)
		{
			// Accessing instance may create the component if none exists, but the arrays are
			// filled only by the load callbacks.
			Event_Data Instance = Event_Data.instance;
			if(npcIdx <= Instance.npc_record_Num)
			{
				npc = Instance.npc_array[npcIdx];
				return true;
			}
			npc = null;
			return false;
		}

		/// <summary>
		/// Looks up by position in evt_out_array, not by evt_id; use EventIDToIndex to convert an
		/// ID first. Only the upper bound is checked, and filled records are at 0 to count minus 1.
		/// </summary>
		public static bool GetEventData(int eventId, out sEvt_out_Attrib eventAttrib)
		{
			Event_Data Instance = Event_Data.instance;
			if(eventId <= Instance.evt_out_file_record_Num)
			{
				eventAttrib = Instance.evt_out_array[eventId];
				return true;
			}
			eventAttrib = null;
			return false;
		}

		/// <summary>
		/// Every slot from 0 through the count holds a loaded record; a negative index throws.
		/// </summary>
		public static bool GetTouchData(int touchId, out sTouch_out_Attrib touchAttrib)
		{
			Event_Data Instance = Event_Data.instance;
			if(touchId <= Instance.touch_out_file_record_Num)
			{
				touchAttrib = Instance.touch_out_array[touchId];
				return true;
			}
			touchAttrib = null;
			return false;
		}

		/// <summary>
		/// Indexes 0 through talk1_record_Num all hold file data.
		/// </summary>
		public static bool GetTalk1Data(int talkId, out sTalk1_Attrib talkAttrib)
		{
			Event_Data Instance = Event_Data.instance;
			if(talkId <= Instance.talk1_record_Num)
			{
				talkAttrib = Instance.talk1_array[talkId];
				return true;
			}
			talkAttrib = null;
			return false;
		}

		/// <summary>
		/// Index 0 returns true with a null record, because talk2 loading starts at 1.
		/// </summary>
		public static bool GetTalk2Data(int talkId, out sTalk2_Attrib talkAttrib)
		{
			Event_Data Instance = Event_Data.instance;
			if(talkId <= Instance.talk2_record_Num)
			{
				talkAttrib = Instance.talk2_array[talkId];
				return true;
			}
			talkAttrib = null;
			return false;
		}

		/// <summary>
		/// On failure the out value is a fresh empty object rather than null.
		/// </summary>
		public static bool GetStrData(int strId, out sStr6byte_Attrib strAttrib)
		{
			Event_Data Instance = Event_Data.instance;
			if(strId <= Instance.str_record_Num)
			{
				strAttrib = Instance.str_array[strId];
				return true;
			}
			strAttrib = new sStr6byte_Attrib();
			return false;
		}
		
		/// <summary>
		/// Index 0 returns the blank placeholder created during loading.
		/// </summary>
		public static bool GetStrIndexData(int str_index, out sStr_index_Attrib strIndexAttrib)
		{
			Event_Data Instance = Event_Data.instance;
			if(str_index <= Instance.str_index_record_Num)
			{
				strIndexAttrib = Instance.str_index_array[str_index];
				return true;
			}
			strIndexAttrib = null;
			return false;
		}

		/// <summary>
		/// No bounds check: x must be 0 to 20 and y 0 to 24999, or the array access throws.
		/// </summary>
		public static int GetRAL(int x, int y)
		{
			return Event_Data.instance.RAL[x,y];
		}
	

		/// <summary>
		/// The key is a position in evt_out_array. It returns 0 when that event is not a teleport,
		/// and 0 is also what an unused scene cell holds.
		/// </summary>
		public static int GetChangePointSceneByEventID(int eventId)
		{
			Event_Data Instance = Event_Data.instance;
			int TeleportIdx = 0;
			if(Instance.m_EventToChangePoint.TryGetValue(eventId, out TeleportIdx))
			{
				return Instance.ChangePoint_array[0, TeleportIdx];
			}
			return 0;
		}
		
		/// <summary>
		/// Returns row 7, which was filled from the event's npc_id field and serves as the teleport
		/// target.
		/// </summary>
		public static int GetChangePointTargetByEventID(int eventId)
		{
			Event_Data Instance = Event_Data.instance;
			int TeleportIdx = 0;
			if(Instance.m_EventToChangePoint.TryGetValue(eventId, out TeleportIdx))
			{
				return Instance.ChangePoint_array[7, TeleportIdx];
			}
			return 0;
		}
		
		
		/// <summary>
		/// The result equals talk_master_no_end, the number of lines: begin 100 and end 4 give 104
		/// − 100 = 4. An out-of-range index throws because nothing is checked.
		/// </summary>
		public static int GetNpcAutoTalkLineMax(int ok_talk_input)
		{ 
			int begin = Event_Data.instance.talk1_array[ok_talk_input].talk_master_no_begin;
			int end =  begin + Event_Data.instance.talk1_array[ok_talk_input].talk_master_no_end;
			return end - begin;
		}
		public static string GetNpcAutoTalkStr(int ok_talk_input, int lineCount)
		{
			int begin = Event_Data.instance.talk1_array[ok_talk_input].talk_master_no_begin;
			int memoTalk2Index = begin + lineCount - 1; //talk1 begin to end
			if(Event_Data.instance.talk2_array[memoTalk2Index].npc_player_ask == 2)
			{
					return Event_Data.instance.talk2_array[memoTalk2Index].talk_memo;
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returns -1 for an unknown ID, because 0 is a valid position.
		/// </summary>
		public static int EventIDToIndex(int EventID)
		{
			int EventIndex = 0;
			if(Event_Data.instance.m_EventID_To_EventIndex.TryGetValue(EventID, out EventIndex))
			{
				return EventIndex;
			}
			return -1;
		}

		/// <summary>
		/// Returns null when the ID is not in the map; otherwise kind 1 carries an sNpcAttrib and
		/// kind 2 carries the teleport's sEvt_out_Attrib.
		/// </summary>
		public static EventEntity GetEventEntity(int EventID)
		{
			EventEntity Ret = null;
			if(instance.m_EventID_To_Npc_Portal.TryGetValue(EventID, out Ret))
			{
				return Ret;
			}
			return null;
		}

		public class EventEntity
		{
			public int kind;
			/// <summary>
			/// Typed as object, so callers must cast it according to kind.
			/// </summary>
			public object data;
			public EventEntity(int kind, object data)
			{
				this.kind = kind;
				this.data = data;
			}
		}
	}
	

#region 資料結構
/// <summary>
/// One event record; teleports are taken from here into ChangePoint_array.
/// </summary>
public class sEvt_out_Attrib   //封包第二階參數
{
	//======== 共通 ==============
	public int evt_id          ; //event.evt_id.
	public byte evt_kind_base  ; //event base =0,evt(自訂事件)=1,pic=2.
	/// <summary>
	/// Together with evt_kind_base == 1, a value of 1 marks the record as a teleport in
	/// make_changepoint_array.
	/// </summary>
	public byte evt_kind       ; 
	public int screen_id       ;  
	public UInt16 screen_x1      ; 
	public UInt16 screen_y1      ; 
	public UInt16 screen_x2      ; 
	public UInt16 screen_y2      ; 
	/// <summary>
	/// For teleport records this value is copied into ChangePoint_array row 7 and returned as the
	/// target by GetChangePointTargetByEventID.
	/// </summary>
	public int npc_id          ; 
	public UInt16 varw1          ; 
	public byte varb1          ; 
	//==================================
	public int index_touch_begin; 
	public byte index_touch_end;   
} ;

public class sTouch_out_Attrib    //封包第三階參數
{
	public byte touch_order;  
	public UInt16 touch_even_no;
	public int index_kind1_begin;
	public byte index_kind1_end;   
	public int index_kind2_begin;
	public byte index_kind2_end;   
	public int index_kind3_begin;
	public byte index_kind3_end;   
	public int server_touch_index;
};

public class sTalk1_Attrib       //NPC對話參數.
{
	/// <summary>
	/// Used as an index into talk2_array where a talk's lines begin.
	/// </summary>
	public int talk_master_no_begin; //幾號模版開頭.
	public byte talk_master_no_end;  //模版數量.
};

public class sTalk2_Attrib       //npc對話資料.
{
	public int ok_talk_evtid   ;
	/// <summary>
	/// Only lines with value 2 are returned by GetNpcAutoTalkStr.
	/// </summary>
	public byte npc_player_ask ;
	public string talk_memo   ;
};	

public class sStr_index_Attrib       //String index.
{
	public int ok_talk_evtid;
	public string str_master;
};	

public class sNpcAttrib     //Npc attribute
{
	public int NpcID        ;        //npc_id，NPCID.
	public UInt16 npc_event_index_id;// npc event index. 觸發事件的大pic.
	/// <summary>
	/// Key of this NPC in the NPC and portal map used by GetEventEntity.
	/// </summary>
	public int npc_event_id  ;        //為此Npc呼叫 npc_event_id
	public string Name;    
	public UInt16 Evt_True     ;      //開關為真值時，執行的event.
	public UInt16 Evt_False    ;
	public int    PIC3DID      ;     //Item Picture ID.
	public byte Kind;                //1:NPC  2.Enemy  3.Trunk
	public byte Sex          ;       //0 = 男  1= 女.
	public byte Age          ;       //表示怪物的Level或NPC、隊友的Level.
	public byte AssEvt_True  ;       //skill 表.
	public byte AssEvt_False ;       //skill 表.
	public UInt16 NpcSceneID  ;      //SceneID. 
	public UInt16 NpcSceneX   ;      //目的X.
	public UInt16 NpcSceneY   ;      //目的Y.
	public byte npc_to_fase  ;       //hava to fase.
	public byte NpcWalk          ;   //NPC走法.
	public byte NpcSpeed         ;   //速度.
	public byte NpcDistance      ;   //簡易居家,總之兩格. 
	public UInt16 NpcEvtID      ;    //trigger an event.
	public byte NpcMode          ;   //模式,library, building,area , penal ,item 
	public byte NpcSize          ;   //NPC的大小,一般為1
	public byte time_kind ;               //時間種類.=1對應月.=2，=3，=4，=5. 
	public byte begin_m;             //開始月份.
	public byte begin_d;             //開始日期.
	public byte begin_h;             //開始時間.
	public byte begin_q;             //開始分數.
	public byte end_m          ;            
	public byte end_d;                //結束時間.
	public byte end_h;
	public byte end_q;
	public byte talk_sort_um ;        //talk模版數量.
	public int npc_free_talk;       //npc_talk_master index.需要多個值.
	public byte talk_sort    ;        //模版類型.
	public byte shine        ;    
	public byte Vision    ;           //超視覺.
	public byte NpcVarB2     ;        //需用到的.
	public UInt16 NpcVarW1      ;     //布林 0 或1.
	public UInt16 NpcVarW2      ;     //0 or 1.
	public int NpcVarI1      ;        //index.
	public int NpcName_Npcid;        //the NPC to get a name.
	public int NpcName_strid;        //the STRING id from NPC name.
};
#endregion

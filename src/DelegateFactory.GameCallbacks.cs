/*
 * Builds C# delegates for UI, engine, loading, download and SDK callback types out of Lua
 * functions, and checks or pushes such delegates on a Lua stack. Each factory method takes a
 * LuaFunction, an optional LuaTable and a flag. With no function it returns a delegate that does
 * nothing. With the flag set it wraps the function and the table in a per-type event object and
 * binds that object's CallWithSelf; otherwise it wraps the function alone and binds Call. The
 * bound MethodInfo is then stored back on the event object. Each Check_ and Push_ pair only
 * forwards to TypeChecker or ToLua for its one delegate type.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using LuaInterface;

using Object = UnityEngine.Object;

public partial class DelegateFactory
{
	#region UIController_OnClose
	/// <summary>
	/// Returns an OnClose delegate for a Lua callback. The flag, not whether self is null, decides
	/// the branch, so flag true with a null self still goes down the CallWithSelf path.
	/// </summary>
	public UIController.OnClose UIController_OnClose(LuaFunction func, LuaTable self, bool flag)
	{
		// A missing function is not an error: the caller still gets a usable delegate, so code
		// that invokes it needs no null check.
		if (func == null)
		{
			UIController.OnClose e = delegate(object[] param0) 
			{
				return false;
			};
			return e;
		}
		else if (flag)
		{
			// Example: a Lua table passed as self with flag true gives an event holding both func
			// and self, and invoking d runs CallWithSelf on that event.
			UIController_OnClose_Event target = new UIController_OnClose_Event(func, self);
			UIController.OnClose d = target.CallWithSelf;
			// d.Method is the MethodInfo of CallWithSelf here. It can only be read after d is
			// bound, so this line has to follow the binding.
			target.method = d.Method;
			return d;
		}
		else
		{
			// Here self is dropped even if it is non-null, because only func reaches the
			// constructor.
			UIController_OnClose_Event target = new UIController_OnClose_Event(func);
			UIController.OnClose d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Asks TypeChecker whether the Lua value at index pos of state L can stand for an OnClose; the
	/// result comes wholly from CheckDelegateType.
	/// </summary>
	bool Check_UIController_OnClose(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(UIController.OnClose), L, pos); }

	/// <summary>
	/// Forwards the delegate to ToLua.Push on state L with no handling specific to this type.
	/// </summary>
	void Push_UIController_OnClose(IntPtr L, UIController.OnClose o)
	{ ToLua.Push(L, o); }
	#endregion

	#region UIController_OnHide
	/// <summary>
	/// Same three-way choice as UIController_OnClose, but OnHide returns nothing, so the
	/// no-function case is a plain no-op.
	/// </summary>
	public UIController.OnHide UIController_OnHide(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The bool argument is never read, so calls with true and false behave alike when no
			// Lua function was given.
			UIController.OnHide e = delegate(bool param0) 
			{
			};
		return e;
		}
		else if (flag)
		{
			// Flag set: the event keeps self alongside func for CallWithSelf.
			UIController_OnHide_Event target = new UIController_OnHide_Event(func, self);
			UIController.OnHide d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			UIController_OnHide_Event target = new UIController_OnHide_Event(func);
			// Flag clear: the delegate is bound to Call and no table is kept.
			UIController.OnHide d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test for OnHide at stack slot pos.
	/// </summary>
	bool Check_UIController_OnHide(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(UIController.OnHide), L, pos); }

	void Push_UIController_OnHide(IntPtr L, UIController.OnHide o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_Action_UIEvent
	/// <summary>
	/// When func is non-null, each call creates a fresh event object, so two calls with the same
	/// func give two distinct delegates with distinct targets.
	/// </summary>
	public System.Action<UIEvent> System_Action_UIEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The UIEvent argument is discarded unread when there is no Lua function.
			System.Action<UIEvent> e = delegate(UIEvent param0) 
			{
			};
		return e;
		}
		else if (flag)
		{
			System_Action_UIEvent_Event target = new System_Action_UIEvent_Event(func, self);
			System.Action<UIEvent> d = target.CallWithSelf;
			// Stores, on the event object, the method that the delegate targets.
			target.method = d.Method;
			return d;
		}
		else
		{
			System_Action_UIEvent_Event target = new System_Action_UIEvent_Event(func);
			System.Action<UIEvent> d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Checks the slot against the closed generic type Action&lt;UIEvent&gt;, not against Action in
	/// general.
	/// </summary>
	bool Check_System_Action_UIEvent(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.Action<UIEvent>), L, pos); }

	void Push_System_Action_UIEvent(IntPtr L, System.Action<UIEvent> o)
	{ ToLua.Push(L, o); }
	#endregion

	#region UIScrollContent_OnInitialize
	/// <summary>
	/// Builds an OnInitialize delegate, whose argument is a RectTransform array. The array goes
	/// unused when func is null.
	/// </summary>
	public UIScrollContent.OnInitialize UIScrollContent_OnInitialize(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIScrollContent.OnInitialize e = delegate(UnityEngine.RectTransform[] param0) 
			{
			};
		return e;
		}
		else if (flag)
		{
			// With flag true the event object also gets self, and its CallWithSelf becomes the
			// delegate target.
			UIScrollContent_OnInitialize_Event target = new UIScrollContent_OnInitialize_Event(func, self);
			UIScrollContent.OnInitialize d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			UIScrollContent_OnInitialize_Event target = new UIScrollContent_OnInitialize_Event(func);
			// Without the flag the event is built from func alone and Call is bound.
			UIScrollContent.OnInitialize d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Delegates the type test for OnInitialize to TypeChecker.
	/// </summary>
	bool Check_UIScrollContent_OnInitialize(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(UIScrollContent.OnInitialize), L, pos); }

	void Push_UIScrollContent_OnInitialize(IntPtr L, UIScrollContent.OnInitialize o)
	{ ToLua.Push(L, o); }
	#endregion

	#region UIScrollContent_OnItemChange
	/// <summary>
	/// Builds OnItemChange, which takes two ints and returns a bool. It is the second
	/// bool-returning type in this file, so its fallback needs a return value as well.
	/// </summary>
	public UIScrollContent.OnItemChange UIScrollContent_OnItemChange(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIScrollContent.OnItemChange e = delegate(System.Int32 param0,System.Int32 param1) 
			{
				// Example: called as (3, 7) with no Lua function, this returns false and neither
				// int is read.
				return false;
			};
		return e;
		}
		else if (flag)
		{
			UIScrollContent_OnItemChange_Event target = new UIScrollContent_OnItemChange_Event(func, self);
			UIScrollContent.OnItemChange d = target.CallWithSelf;
			// The stored MethodInfo is that of CallWithSelf, matching the branch taken.
			target.method = d.Method;
			return d;
		}
		else
		{
			UIScrollContent_OnItemChange_Event target = new UIScrollContent_OnItemChange_Event(func);
			UIScrollContent.OnItemChange d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test for OnItemChange at index pos.
	/// </summary>
	bool Check_UIScrollContent_OnItemChange(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(UIScrollContent.OnItemChange), L, pos); }

	void Push_UIScrollContent_OnItemChange(IntPtr L, UIScrollContent.OnItemChange o)
	{ ToLua.Push(L, o); }
	#endregion

	#region UIScrollContent_OnRootChange
	/// <summary>
	/// Builds OnRootChange from a Lua function, taking a single int.
	/// </summary>
	public UIScrollContent.OnRootChange UIScrollContent_OnRootChange(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// With no function the int is ignored and nothing happens.
			UIScrollContent.OnRootChange e = delegate(System.Int32 param0) 
			{
			};
		return e;
		}
		else if (flag)
		{
			UIScrollContent_OnRootChange_Event target = new UIScrollContent_OnRootChange_Event(func, self);
			UIScrollContent.OnRootChange d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			// Binding Call instead of CallWithSelf is the only difference from the branch above,
			// apart from self not being stored.
			UIScrollContent_OnRootChange_Event target = new UIScrollContent_OnRootChange_Event(func);
			UIScrollContent.OnRootChange d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	bool Check_UIScrollContent_OnRootChange(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(UIScrollContent.OnRootChange), L, pos); }

	void Push_UIScrollContent_OnRootChange(IntPtr L, UIScrollContent.OnRootChange o)
	{ ToLua.Push(L, o); }
	#endregion

	#region UIScrollOnCenter_OnUpdatePage
	/// <summary>
	/// Builds OnUpdatePage, which has the same int-only shape as OnRootChange but is a distinct
	/// delegate type.
	/// </summary>
	public UIScrollOnCenter.OnUpdatePage UIScrollOnCenter_OnUpdatePage(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			UIScrollOnCenter.OnUpdatePage e = delegate(System.Int32 param0) 
			{
			};
		return e;
		}
		else if (flag)
		{
			UIScrollOnCenter_OnUpdatePage_Event target = new UIScrollOnCenter_OnUpdatePage_Event(func, self);
			UIScrollOnCenter.OnUpdatePage d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			UIScrollOnCenter_OnUpdatePage_Event target = new UIScrollOnCenter_OnUpdatePage_Event(func);
			UIScrollOnCenter.OnUpdatePage d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Checked against UIScrollOnCenter.OnUpdatePage itself, so a match for OnRootChange's check is
	/// not implied by this one.
	/// </summary>
	bool Check_UIScrollOnCenter_OnUpdatePage(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(UIScrollOnCenter.OnUpdatePage), L, pos); }

	void Push_UIScrollOnCenter_OnUpdatePage(IntPtr L, UIScrollOnCenter.OnUpdatePage o)
	{ ToLua.Push(L, o); }
	#endregion

	#region VelmeNix_CommandHandler
	/// <summary>
	/// Builds a VelmeNix.CommandHandler. With a null func, the two doubles and the Packet are
	/// dropped unread, so a command routed here has no effect.
	/// </summary>
	public VelmeNix.CommandHandler VelmeNix_CommandHandler(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			VelmeNix.CommandHandler e = delegate(double param0, double param1, Packet param2) 
			{
			};
			return e;
		}
		else if (flag)
		{
			// Both doubles and the Packet reach the event's CallWithSelf when the delegate fires,
			// and the event also holds self.
			VelmeNix_CommandHandler_Event target = new VelmeNix_CommandHandler_Event(func, self);
			VelmeNix.CommandHandler d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			VelmeNix_CommandHandler_Event target = new VelmeNix_CommandHandler_Event(func);
			// The same event type serves both branches; only the bound method and the constructor
			// arguments differ.
			VelmeNix.CommandHandler d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test for CommandHandler at stack slot pos.
	/// </summary>
	bool Check_VelmeNix_CommandHandler(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(VelmeNix.CommandHandler), L, pos); }

	void Push_VelmeNix_CommandHandler(IntPtr L, VelmeNix.CommandHandler o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_Action_UnityEngine_Color
	/// <summary>
	/// Builds Action&lt;Color&gt;. Color is a struct, so the argument arrives as a copy passed by
	/// value.
	/// </summary>
	public System.Action<UnityEngine.Color> System_Action_UnityEngine_Color(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.Action<UnityEngine.Color> e = delegate(UnityEngine.Color param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			// The flag selects CallWithSelf even if self is null.
			System_Action_UnityEngine_Color_Event target = new System_Action_UnityEngine_Color_Event(func, self);
			System.Action<UnityEngine.Color> d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			System_Action_UnityEngine_Color_Event target = new System_Action_UnityEngine_Color_Event(func);
			System.Action<UnityEngine.Color> d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test against the closed type Action&lt;Color&gt;.
	/// </summary>
	bool Check_System_Action_UnityEngine_Color(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Color>), L, pos); }

	void Push_System_Action_UnityEngine_Color(IntPtr L, System.Action<UnityEngine.Color> o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_Action_UnityEngine_Vector3
	/// <summary>
	/// Builds Action&lt;Vector3&gt;. Man_Role_Show_FixPosCallback takes the same Vector3 argument
	/// but is handled by its own factory.
	/// </summary>
	public System.Action<UnityEngine.Vector3> System_Action_UnityEngine_Vector3(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.Action<UnityEngine.Vector3> e = delegate(UnityEngine.Vector3 param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			// Flag set: event from func and self, bound to CallWithSelf.
			System_Action_UnityEngine_Vector3_Event target = new System_Action_UnityEngine_Vector3_Event(func, self);
			System.Action<UnityEngine.Vector3> d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			System_Action_UnityEngine_Vector3_Event target = new System_Action_UnityEngine_Vector3_Event(func);
			System.Action<UnityEngine.Vector3> d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Checked against Action&lt;Vector3&gt;, not the Man_Role_Show_FixPosCallback type.
	/// </summary>
	bool Check_System_Action_UnityEngine_Vector3(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.Vector3>), L, pos); }

	void Push_System_Action_UnityEngine_Vector3(IntPtr L, System.Action<UnityEngine.Vector3> o)
	{ ToLua.Push(L, o); }
	#endregion

	#region CGResourceEvent
	/// <summary>
	/// Builds the parameterless CGResourceEvent. Invoking it passes no data, only the call itself.
	/// </summary>
	public CGResourceEvent CGResourceEvent(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The fallback has nothing to ignore and simply returns.
			CGResourceEvent e = delegate() 
			{
			};
			return e;
		}
		else if (flag)
		{
			CGResourceEvent_Event target = new CGResourceEvent_Event(func, self);
			CGResourceEvent d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			CGResourceEvent_Event target = new CGResourceEvent_Event(func);
			// No self is kept, so Call is bound.
			CGResourceEvent d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	bool Check_CGResourceEvent(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(CGResourceEvent), L, pos); }

	void Push_CGResourceEvent(IntPtr L, CGResourceEvent o)
	{ ToLua.Push(L, o); }
	#endregion

	#region CGDataLoadCallback
	/// <summary>
	/// Builds CGDataLoadCallback, whose arguments are a string and a DataReader.
	/// </summary>
	public CGDataLoadCallback CGDataLoadCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// Neither the string nor the DataReader is touched when func is null.
			CGDataLoadCallback e = delegate(string param0, DataReader param1) 
			{
			};
			return e;
		}
		else if (flag)
		{
			CGDataLoadCallback_Event target = new CGDataLoadCallback_Event(func, self);
			CGDataLoadCallback d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			CGDataLoadCallback_Event target = new CGDataLoadCallback_Event(func);
			CGDataLoadCallback d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test for CGDataLoadCallback at index pos.
	/// </summary>
	bool Check_CGDataLoadCallback(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(CGDataLoadCallback), L, pos); }

	void Push_CGDataLoadCallback(IntPtr L, CGDataLoadCallback o)
	{ ToLua.Push(L, o); }
	#endregion

	#region CGResourceLoadCallback
	/// <summary>
	/// Builds CGResourceLoadCallback, whose arguments are a string, a UnityEngine.Object and an
	/// object array.
	/// </summary>
	public CGResourceLoadCallback CGResourceLoadCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// All three arguments are dropped unread, whatever their values, in the no-function
			// case.
			CGResourceLoadCallback e = delegate(string param0, UnityEngine.Object param1, object[] param2) 
			{
			};
			return e;
		}
		else if (flag)
		{
			CGResourceLoadCallback_Event target = new CGResourceLoadCallback_Event(func, self);
			CGResourceLoadCallback d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			CGResourceLoadCallback_Event target = new CGResourceLoadCallback_Event(func);
			CGResourceLoadCallback d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test for CGResourceLoadCallback.
	/// </summary>
	bool Check_CGResourceLoadCallback(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(CGResourceLoadCallback), L, pos); }

	void Push_CGResourceLoadCallback(IntPtr L, CGResourceLoadCallback o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_Action_string
	/// <summary>
	/// Builds Action&lt;string&gt; for a Lua callback.
	/// </summary>
	public System.Action<string> System_Action_string(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// A null or empty string is ignored just like any other string when there is no
			// function.
			System.Action<string> e = delegate(string param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			System_Action_string_Event target = new System_Action_string_Event(func, self);
			System.Action<string> d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			System_Action_string_Event target = new System_Action_string_Event(func);
			System.Action<string> d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	bool Check_System_Action_string(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.Action<string>), L, pos); }

	void Push_System_Action_string(IntPtr L, System.Action<string> o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_AsyncCallback
	/// <summary>
	/// Lets a Lua function serve as a standard AsyncCallback. The IAsyncResult is dropped when func
	/// is null.
	/// </summary>
	public System.AsyncCallback System_AsyncCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.AsyncCallback e = delegate(System.IAsyncResult param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			System_AsyncCallback_Event target = new System_AsyncCallback_Event(func, self);
			// CallWithSelf receives the IAsyncResult when the delegate fires.
			System.AsyncCallback d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			System_AsyncCallback_Event target = new System_AsyncCallback_Event(func);
			System.AsyncCallback d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Checked against the framework AsyncCallback type.
	/// </summary>
	bool Check_System_AsyncCallback(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.AsyncCallback), L, pos); }

	void Push_System_AsyncCallback(IntPtr L, System.AsyncCallback o)
	{ ToLua.Push(L, o); }
	#endregion

	#region Man_Role_Show_FixPosCallback
	/// <summary>
	/// Builds Man_Role_Show_FixPosCallback, which takes one Vector3.
	/// </summary>
	public Man_Role_Show_FixPosCallback Man_Role_Show_FixPosCallback(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			Man_Role_Show_FixPosCallback e = delegate(UnityEngine.Vector3 param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			// Flag set: both func and self go into the event.
			Man_Role_Show_FixPosCallback_Event target = new Man_Role_Show_FixPosCallback_Event(func, self);
			Man_Role_Show_FixPosCallback d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			Man_Role_Show_FixPosCallback_Event target = new Man_Role_Show_FixPosCallback_Event(func);
			Man_Role_Show_FixPosCallback d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Checked against its own delegate type, not Action&lt;Vector3&gt;, even though the parameters
	/// match.
	/// </summary>
	bool Check_Man_Role_Show_FixPosCallback(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(Man_Role_Show_FixPosCallback), L, pos); }

	void Push_Man_Role_Show_FixPosCallback(IntPtr L, Man_Role_Show_FixPosCallback o)
	{ ToLua.Push(L, o); }
	#endregion

	#region DownloadTextureCallBack
	/// <summary>
	/// Builds DownloadTextureCallBack, which receives one Texture2D.
	/// </summary>
	public DownloadTextureCallBack DownloadTextureCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The Texture2D is not read in the fallback.
			DownloadTextureCallBack e = delegate(UnityEngine.Texture2D param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			DownloadTextureCallBack_Event target = new DownloadTextureCallBack_Event(func, self);
			DownloadTextureCallBack d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			DownloadTextureCallBack_Event target = new DownloadTextureCallBack_Event(func);
			DownloadTextureCallBack d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test for DownloadTextureCallBack.
	/// </summary>
	bool Check_DownloadTextureCallBack(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(DownloadTextureCallBack), L, pos); }

	void Push_DownloadTextureCallBack(IntPtr L, DownloadTextureCallBack o)
	{ ToLua.Push(L, o); }
	#endregion

	#region DownloadGameobjectTextureCallBack
	/// <summary>
	/// Builds DownloadGameobjectTextureCallBack, which takes an int, a GameObject, a Texture2D and
	/// a string in that order.
	/// </summary>
	public DownloadGameobjectTextureCallBack DownloadGameobjectTextureCallBack(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// All four arguments are dropped unread when no Lua function is supplied.
			DownloadGameobjectTextureCallBack e = delegate(System.Int32 param0, UnityEngine.GameObject param1, UnityEngine.Texture2D param2, string param3) 
			{
			};
			return e;
		}
		else if (flag)
		{
			DownloadGameobjectTextureCallBack_Event target = new DownloadGameobjectTextureCallBack_Event(func, self);
			DownloadGameobjectTextureCallBack d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			DownloadGameobjectTextureCallBack_Event target = new DownloadGameobjectTextureCallBack_Event(func);
			DownloadGameobjectTextureCallBack d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test for DownloadGameobjectTextureCallBack at index pos.
	/// </summary>
	bool Check_DownloadGameobjectTextureCallBack(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(DownloadGameobjectTextureCallBack), L, pos); }

	void Push_DownloadGameobjectTextureCallBack(IntPtr L, DownloadGameobjectTextureCallBack o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_Action_Firebase_Messaging_FirebaseNotification
	/// <summary>
	/// Builds Action&lt;FirebaseNotification&gt;, so a Lua function can receive each notification
	/// object.
	/// </summary>
	public System.Action<Firebase.Messaging.FirebaseNotification> System_Action_Firebase_Messaging_FirebaseNotification(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			// The notification is discarded when func is null.
			System.Action<Firebase.Messaging.FirebaseNotification> e = delegate(Firebase.Messaging.FirebaseNotification param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			System_Action_Firebase_Messaging_FirebaseNotification_Event target = new System_Action_Firebase_Messaging_FirebaseNotification_Event(func, self);
			System.Action<Firebase.Messaging.FirebaseNotification> d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			System_Action_Firebase_Messaging_FirebaseNotification_Event target = new System_Action_Firebase_Messaging_FirebaseNotification_Event(func);
			System.Action<Firebase.Messaging.FirebaseNotification> d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Checked against the closed type Action&lt;FirebaseNotification&gt;.
	/// </summary>
	bool Check_System_Action_Firebase_Messaging_FirebaseNotification(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.Action<Firebase.Messaging.FirebaseNotification>), L, pos); }

	void Push_System_Action_Firebase_Messaging_FirebaseNotification(IntPtr L, System.Action<Firebase.Messaging.FirebaseNotification> o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_Action_com_adjust_sdk_AdjustAttribution
	/// <summary>
	/// Builds Action&lt;AdjustAttribution&gt; for a Lua callback.
	/// </summary>
	public System.Action<com.adjust.sdk.AdjustAttribution> System_Action_com_adjust_sdk_AdjustAttribution(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.Action<com.adjust.sdk.AdjustAttribution> e = delegate(com.adjust.sdk.AdjustAttribution param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			// Flag set: the event keeps self and binds CallWithSelf.
			System_Action_com_adjust_sdk_AdjustAttribution_Event target = new System_Action_com_adjust_sdk_AdjustAttribution_Event(func, self);
			System.Action<com.adjust.sdk.AdjustAttribution> d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			System_Action_com_adjust_sdk_AdjustAttribution_Event target = new System_Action_com_adjust_sdk_AdjustAttribution_Event(func);
			System.Action<com.adjust.sdk.AdjustAttribution> d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test against Action&lt;AdjustAttribution&gt;.
	/// </summary>
	bool Check_System_Action_com_adjust_sdk_AdjustAttribution(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.Action<com.adjust.sdk.AdjustAttribution>), L, pos); }

	void Push_System_Action_com_adjust_sdk_AdjustAttribution(IntPtr L, System.Action<com.adjust.sdk.AdjustAttribution> o)
	{ ToLua.Push(L, o); }
	#endregion

	#region System_Action_com_adjust_sdk_AdjustEventSuccess
	/// <summary>
	/// Builds Action&lt;AdjustEventSuccess&gt; using the same null, flag and plain branches as
	/// every factory above.
	/// </summary>
	public System.Action<com.adjust.sdk.AdjustEventSuccess> System_Action_com_adjust_sdk_AdjustEventSuccess(LuaFunction func, LuaTable self, bool flag)
	{
		if (func == null)
		{
			System.Action<com.adjust.sdk.AdjustEventSuccess> e = delegate(com.adjust.sdk.AdjustEventSuccess param0) 
			{
			};
			return e;
		}
		else if (flag)
		{
			// Event built from func and self, since flag is true.
			System_Action_com_adjust_sdk_AdjustEventSuccess_Event target = new System_Action_com_adjust_sdk_AdjustEventSuccess_Event(func, self);
			System.Action<com.adjust.sdk.AdjustEventSuccess> d = target.CallWithSelf;
			target.method = d.Method;
			return d;
		}
		else
		{
			System_Action_com_adjust_sdk_AdjustEventSuccess_Event target = new System_Action_com_adjust_sdk_AdjustEventSuccess_Event(func);
			System.Action<com.adjust.sdk.AdjustEventSuccess> d = target.Call;
			target.method = d.Method;
			return d;
		}
	}

	/// <summary>
	/// Type test against Action&lt;AdjustEventSuccess&gt;.
	/// </summary>
	bool Check_System_Action_com_adjust_sdk_AdjustEventSuccess(IntPtr L, int pos)
	{ return TypeChecker.CheckDelegateType(typeof(System.Action<com.adjust.sdk.AdjustEventSuccess>), L, pos); }

	/// <summary>
	/// Push for this last delegate type, again done entirely by ToLua.Push.
	/// </summary>
	void Push_System_Action_com_adjust_sdk_AdjustEventSuccess(IntPtr L, System.Action<com.adjust.sdk.AdjustEventSuccess> o)
	{ ToLua.Push(L, o); }
	#endregion
}

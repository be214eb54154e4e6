/*
 * Builds DOTween getter and setter delegates whose bodies run Lua functions, for ulong, string,
 * Vector2, Vector3, Vector4, Quaternion, Color, Rect and RectOffset. A DOGetter<T> takes nothing
 * and returns a T, and a DOSetter<T> takes one T and returns nothing. Each factory method picks
 * one of three shapes from its arguments: a do-nothing delegate when the Lua function is null, a
 * delegate bound to a nested Event object's Call when flag is false, or one bound to CallWithSelf,
 * with the self table also stored, when flag is true. Each delegate type also has a Check_ method
 * that asks TypeChecker whether a Lua stack slot fits that delegate, and a Push_ method that hands
 * such a delegate to ToLua.Push. None of these methods reads or writes fields of the factory, and
 * each factory call builds a new Event object and a new delegate.
 */
using System;
using LuaInterface;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

public partial class DelegateFactory {

	/// <summary>
	/// Turns a Lua function into a DOSetter&lt;ulong&gt;. func decides whether any Lua code can run
	/// at all, and flag decides whether self is kept. With flag false the self argument is ignored
	/// entirely, so a caller that passes a table but leaves flag false still gets the plain Call
	/// path. In the null case the result is a callable delegate, not null, so code that invokes the
	/// returned setter without checking it still has something to call.
	/// </summary>
	public DG.Tweening.Core.DOSetter<System.UInt64> DG_Tweening_Core_DOSetter_ulong(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		// This == is LuaBaseRef's equality operator, which LuaFunction inherits.
		if (func == null) {
			// With no Lua function to run, the setter accepts each ulong it is given and discards
			// it.
			DG.Tweening.Core.DOSetter<System.UInt64> d = new DG.Tweening.Core.DOSetter<System.UInt64>((System.UInt64 param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			// flag false: the Event wraps only func, and the delegate targets its Call method, so
			// self is not stored even when it is non-null.
			DelegateFactory.DG_Tweening_Core_DOSetter_ulong_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_ulong_Event(func);
			DG.Tweening.Core.DOSetter<System.UInt64> result = new DG.Tweening.Core.DOSetter<System.UInt64>(target.Call);
			// The Event is given the MethodInfo of the delegate just built, here its Call method.
			// This assignment can only come after the delegate exists, because result.Method is
			// read from it.
			target.method = result.Method;
			return result;
		}
		else {
			// flag true: both func and self go into the Event, and the delegate targets
			// CallWithSelf instead of Call. self is handed to the constructor exactly as received,
			// including when it is null.
			DelegateFactory.DG_Tweening_Core_DOSetter_ulong_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_ulong_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<System.UInt64> resultSelf = new DG.Tweening.Core.DOSetter<System.UInt64>(targetSelf.CallWithSelf);
			// Same step as on the plain path, but here the field receives the MethodInfo of
			// CallWithSelf, so the two paths leave different values in method.
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	/// <summary>
	/// Returns whether the Lua value at stack index pos in state L fits a DOSetter&lt;ulong&gt;.
	/// The whole decision is made by TypeChecker.CheckDelegateType, keyed by the closed generic
	/// type.
	/// </summary>
	private bool Check_DG_Tweening_Core_DOSetter_ulong(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<System.UInt64>), L, pos);
	}
	
	/// <summary>
	/// Pushes a DOSetter&lt;ulong&gt; onto the Lua stack of L through ToLua.Push. No null check is
	/// made here, so a null o reaches ToLua.Push unchanged.
	/// </summary>
	private void Push_DG_Tweening_Core_DOSetter_ulong(System.IntPtr L, DG.Tweening.Core.DOSetter<System.UInt64> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Same three-way choice as the ulong setter, for a getter that returns a string. Here the
	/// fallback must produce a value rather than swallow one.
	/// </summary>
	public DG.Tweening.Core.DOGetter<System.String> DG_Tweening_Core_DOGetter_string(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<System.String> d = new DG.Tweening.Core.DOGetter<System.String>(() => {
				// string is a reference type, so the fallback getter returns null. Anything
				// reading through this getter must allow for a null result.
				return null;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_string_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_string_Event(func);
			// Call is bound with no parameters because DOGetter<T> declares none, and whatever
			// string Call returns becomes the getter's result.
			DG.Tweening.Core.DOGetter<System.String> result = new DG.Tweening.Core.DOGetter<System.String>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_string_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_string_Event(func, 
			self);
			// With flag true the getter still takes no arguments; the stored self table is the
			// only extra input CallWithSelf has.
			DG.Tweening.Core.DOGetter<System.String> resultSelf = new DG.Tweening.Core.DOGetter<System.String>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	/// <summary>
	/// Test used for a string getter before converting a Lua argument into a
	/// DOGetter&lt;string&gt;; it delegates the decision to TypeChecker.
	/// </summary>
	private bool Check_DG_Tweening_Core_DOGetter_string(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<System.String>), L, pos);
	}
	
	/// <summary>
	/// Pushes a DOGetter&lt;string&gt; onto L unchanged through ToLua.Push.
	/// </summary>
	private void Push_DG_Tweening_Core_DOGetter_string(System.IntPtr L, DG.Tweening.Core.DOGetter<System.String> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// String setter: the null-function fallback ignores its argument, and the other two branches
	/// bind Call or CallWithSelf exactly as in the ulong setter.
	/// </summary>
	public DG.Tweening.Core.DOSetter<System.String> DG_Tweening_Core_DOSetter_string(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			// Any string handed to this fallback, null included, is dropped without effect.
			DG.Tweening.Core.DOSetter<System.String> d = new DG.Tweening.Core.DOSetter<System.String>((System.String param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOSetter_string_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_string_Event(func);
			DG.Tweening.Core.DOSetter<System.String> result = new DG.Tweening.Core.DOSetter<System.String>(target.Call);
			// method records the MethodInfo of Call, taken from the delegate after it is created.
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOSetter_string_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_string_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<System.String> resultSelf = new DG.Tweening.Core.DOSetter<System.String>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOSetter_string(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<System.String>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOSetter_string(System.IntPtr L, DG.Tweening.Core.DOSetter<System.String> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Vector2 getter with the same branching. Because Vector2 is a struct, the fallback must
	/// return a concrete value instead of null.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Vector2> DG_Tweening_Core_DOGetter_UnityEngine_Vector2(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<UnityEngine.Vector2> d = new DG.Tweening.Core.DOGetter<UnityEngine.Vector2>(() => {
				// new Vector2() has both fields zeroed, so the fallback getter reports (0, 0) on
				// every call.
				return new UnityEngine.Vector2();
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(func);
			DG.Tweening.Core.DOGetter<UnityEngine.Vector2> result = new DG.Tweening.Core.DOGetter<UnityEngine.Vector2>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(func, 
			self);
			DG.Tweening.Core.DOGetter<UnityEngine.Vector2> resultSelf = new DG.Tweening.Core.DOGetter<UnityEngine.Vector2>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector2(System.IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector2> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Vector2 setter. The fallback takes the Vector2 by value and ignores it, so nothing outside
	/// the delegate changes.
	/// </summary>
	public DG.Tweening.Core.DOSetter<UnityEngine.Vector2> DG_Tweening_Core_DOSetter_UnityEngine_Vector2(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOSetter<UnityEngine.Vector2> d = new DG.Tweening.Core.DOSetter<UnityEngine.Vector2>((UnityEngine.Vector2 param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(func);
			DG.Tweening.Core.DOSetter<UnityEngine.Vector2> result = new DG.Tweening.Core.DOSetter<UnityEngine.Vector2>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<UnityEngine.Vector2> resultSelf = new DG.Tweening.Core.DOSetter<UnityEngine.Vector2>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	/// <summary>
	/// The check is made for the exact closed type DOSetter&lt;Vector2&gt;; a DOSetter of another
	/// element type is a different type to TypeChecker.
	/// </summary>
	private bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector2(System.IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector2> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Vector3 getter, structured like the Vector2 one, with the same branching on func and flag.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Vector3> DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<UnityEngine.Vector3> d = new DG.Tweening.Core.DOGetter<UnityEngine.Vector3>(() => {
				// A parameterless Vector3 is (0, 0, 0), so with no Lua function every read returns
				// the origin.
				return new UnityEngine.Vector3();
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(func);
			DG.Tweening.Core.DOGetter<UnityEngine.Vector3> result = new DG.Tweening.Core.DOGetter<UnityEngine.Vector3>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(func, 
			self);
			DG.Tweening.Core.DOGetter<UnityEngine.Vector3> resultSelf = new DG.Tweening.Core.DOGetter<UnityEngine.Vector3>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector3(System.IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector3> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Vector3 setter. With no function the value is dropped. Otherwise the Event's Call or
	/// CallWithSelf receives each Vector3 the delegate is invoked with.
	/// </summary>
	public DG.Tweening.Core.DOSetter<UnityEngine.Vector3> DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOSetter<UnityEngine.Vector3> d = new DG.Tweening.Core.DOSetter<UnityEngine.Vector3>((UnityEngine.Vector3 param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(func);
			DG.Tweening.Core.DOSetter<UnityEngine.Vector3> result = new DG.Tweening.Core.DOSetter<UnityEngine.Vector3>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<UnityEngine.Vector3> resultSelf = new DG.Tweening.Core.DOSetter<UnityEngine.Vector3>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector3(System.IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector3> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Vector4 getter, following the same null, plain and self branches.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Vector4> DG_Tweening_Core_DOGetter_UnityEngine_Vector4(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<UnityEngine.Vector4> d = new DG.Tweening.Core.DOGetter<UnityEngine.Vector4>(() => {
				// new Vector4() gives (0, 0, 0, 0), all four components zero.
				return new UnityEngine.Vector4();
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(func);
			DG.Tweening.Core.DOGetter<UnityEngine.Vector4> result = new DG.Tweening.Core.DOGetter<UnityEngine.Vector4>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(func, 
			self);
			DG.Tweening.Core.DOGetter<UnityEngine.Vector4> resultSelf = new DG.Tweening.Core.DOGetter<UnityEngine.Vector4>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOGetter_UnityEngine_Vector4(System.IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Vector4> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Vector4 setter. The fallback ignores the value, and the other branches bind Call or
	/// CallWithSelf.
	/// </summary>
	public DG.Tweening.Core.DOSetter<UnityEngine.Vector4> DG_Tweening_Core_DOSetter_UnityEngine_Vector4(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOSetter<UnityEngine.Vector4> d = new DG.Tweening.Core.DOSetter<UnityEngine.Vector4>((UnityEngine.Vector4 param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(func);
			DG.Tweening.Core.DOSetter<UnityEngine.Vector4> result = new DG.Tweening.Core.DOSetter<UnityEngine.Vector4>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<UnityEngine.Vector4> resultSelf = new DG.Tweening.Core.DOSetter<UnityEngine.Vector4>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOSetter_UnityEngine_Vector4(System.IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Vector4> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Quaternion getter with the same three branches as the vector getters.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> d = new DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>(() => {
				// new Quaternion() has x, y, z and w all 0. That is not Quaternion.identity, whose
				// w is 1, so this fallback reports a zero quaternion rather than no rotation.
				return new UnityEngine.Quaternion();
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(func);
			DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> result = new DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(func, 
			self);
			DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> resultSelf = new DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(System.IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Quaternion setter. The null-function branch accepts and discards each rotation.
	/// </summary>
	public DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> d = new DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>((UnityEngine.Quaternion param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(func);
			DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> result = new DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> resultSelf = new DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	/// <summary>
	/// Accepts or rejects the Lua value at pos as a DOSetter&lt;Quaternion&gt; purely through
	/// TypeChecker.CheckDelegateType.
	/// </summary>
	private bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(System.IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Color getter with the same three branches as the others.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Color> DG_Tweening_Core_DOGetter_UnityEngine_Color(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<UnityEngine.Color> d = new DG.Tweening.Core.DOGetter<UnityEngine.Color>(() => {
				// new Color() sets r, g, b and a all to 0, so the fallback reads as fully
				// transparent black, alpha included.
				return new UnityEngine.Color();
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Color_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(func);
			DG.Tweening.Core.DOGetter<UnityEngine.Color> result = new DG.Tweening.Core.DOGetter<UnityEngine.Color>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Color_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(func, 
			self);
			DG.Tweening.Core.DOGetter<UnityEngine.Color> resultSelf = new DG.Tweening.Core.DOGetter<UnityEngine.Color>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Color(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOGetter_UnityEngine_Color(System.IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Color> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Color setter. With no function each Color is discarded, and otherwise the Event's Call or
	/// CallWithSelf is bound.
	/// </summary>
	public DG.Tweening.Core.DOSetter<UnityEngine.Color> DG_Tweening_Core_DOSetter_UnityEngine_Color(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOSetter<UnityEngine.Color> d = new DG.Tweening.Core.DOSetter<UnityEngine.Color>((UnityEngine.Color param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Color_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(func);
			DG.Tweening.Core.DOSetter<UnityEngine.Color> result = new DG.Tweening.Core.DOSetter<UnityEngine.Color>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Color_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<UnityEngine.Color> resultSelf = new DG.Tweening.Core.DOSetter<UnityEngine.Color>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Color(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOSetter_UnityEngine_Color(System.IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Color> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Rect getter, following the same pattern of a default fallback, a plain binding and a binding
	/// with self.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.Rect> DG_Tweening_Core_DOGetter_UnityEngine_Rect(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<UnityEngine.Rect> d = new DG.Tweening.Core.DOGetter<UnityEngine.Rect>(() => {
				// new Rect() has zero x, y, width and height, so the fallback describes an empty
				// rectangle at the origin.
				return new UnityEngine.Rect();
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(func);
			DG.Tweening.Core.DOGetter<UnityEngine.Rect> result = new DG.Tweening.Core.DOGetter<UnityEngine.Rect>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(func, 
			self);
			DG.Tweening.Core.DOGetter<UnityEngine.Rect> resultSelf = new DG.Tweening.Core.DOGetter<UnityEngine.Rect>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	private bool Check_DG_Tweening_Core_DOGetter_UnityEngine_Rect(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOGetter_UnityEngine_Rect(System.IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.Rect> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// Rect setter. The fallback ignores the Rect, and the other branches bind as in the other
	/// setters.
	/// </summary>
	public DG.Tweening.Core.DOSetter<UnityEngine.Rect> DG_Tweening_Core_DOSetter_UnityEngine_Rect(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOSetter<UnityEngine.Rect> d = new DG.Tweening.Core.DOSetter<UnityEngine.Rect>((UnityEngine.Rect param0) => {
				return;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event target = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(func);
			DG.Tweening.Core.DOSetter<UnityEngine.Rect> result = new DG.Tweening.Core.DOSetter<UnityEngine.Rect>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(func, 
			self);
			DG.Tweening.Core.DOSetter<UnityEngine.Rect> resultSelf = new DG.Tweening.Core.DOSetter<UnityEngine.Rect>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	/// <summary>
	/// Check for DOSetter&lt;Rect&gt;, keyed by that closed type, as with the other element types.
	/// </summary>
	private bool Check_DG_Tweening_Core_DOSetter_UnityEngine_Rect(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), L, pos);
	}
	
	private void Push_DG_Tweening_Core_DOSetter_UnityEngine_Rect(System.IntPtr L, DG.Tweening.Core.DOSetter<UnityEngine.Rect> o) {
		LuaInterface.ToLua.Push(L, o);
	}

	/// <summary>
	/// RectOffset getter. Only the getter exists for this type in this group, so there is no
	/// matching setter factory, Check_ or Push_ here.
	/// </summary>
	public DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(LuaInterface.LuaFunction func, LuaInterface.LuaTable self, bool flag) {
		if (func == null) {
			DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> d = new DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>(() => {
				// RectOffset is a class, so the fallback returns null, as the string getter does,
				// instead of a new RectOffset.
				return null;
			}
			);
			return d;
		}
		else if (!flag) {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event target = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(func);
			// The plain path binds Call, whose return value is used as the RectOffset the getter
			// yields.
			DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> result = new DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>(target.Call);
			target.method = result.Method;
			return result;
		}
		else {
			DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event targetSelf = new DelegateFactory.DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(func, 
			self);
			// With flag true, CallWithSelf is bound and self travels with the Event, as in every
			// other factory here.
			DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> resultSelf = new DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>(targetSelf.CallWithSelf);
			targetSelf.method = resultSelf.Method;
			return resultSelf;
		}
	}
	
	/// <summary>
	/// Returns whether the Lua value at pos fits a DOGetter&lt;RectOffset&gt;, as judged by
	/// TypeChecker.
	/// </summary>
	private bool Check_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(System.IntPtr L, int pos) {
		return LuaInterface.TypeChecker.CheckDelegateType(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), L, pos);
	}
	
	/// <summary>
	/// Hands a DOGetter&lt;RectOffset&gt; to ToLua.Push for state L, with no null check before the
	/// push.
	/// </summary>
	private void Push_DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(System.IntPtr L, DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> o) {
		LuaInterface.ToLua.Push(L, o);
	}
}

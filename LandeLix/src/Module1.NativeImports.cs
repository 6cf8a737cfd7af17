/*
 * Declares, inside the partial Module1 class, the native functions that managed code calls
 * directly: Win32 and C runtime routines, C++ exception and startup helpers, and construct,
 * destroy, iterate and access calls for native strings, errors, binaries, property stores,
 * archives and many container types. Every method is a static extern with no managed body and is
 * marked Unmanaged, so each call goes straight into native code. Native objects are built into
 * storage the caller owns: a Construct call takes a pointer to that storage, and a Destroy call of
 * the same pointer type ends the object. Containers are walked through Begin, End, Dereference,
 * Advance and Equal calls over iterator storage the caller also provides. The class ends with
 * fixed-address static fields for shared progress state, two ints and a table of function pointers
 * that native code can address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// SetLastError=true makes the runtime save the thread's Win32 error code as soon as the call
	/// returns, so it must be read with Marshal.GetLastWin32Error before another such call
	/// overwrites it. Cdecl has the caller pop the arguments on x86; on x64 there is one native
	/// convention and the setting changes nothing. Under code access security,
	/// SuppressUnmanagedCodeSecurity replaces the stack walk for unmanaged-code permission on each
	/// call with a single check when the caller is linked.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int InfraInitialize_2_ql2();

	/// <summary>
	/// The signature matches the Win32 atomic decrement: the int at p0 is lowered by one and the
	/// new value is returned, so a count of 1 returns 0. The target must be a 32-bit aligned int
	/// whose address stays put for the whole call, so a field inside a managed object needs a fixed
	/// block around the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int InterlockedDecrement(int* p0);

	/// <summary>
	/// The ListType argument is a struct passed by value, so native code works on a copy and
	/// changes it makes to that argument are not seen by the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static Module.ListItemType* GetListItem(Module.ListType p0);

	/// <summary>
	/// The parameters have the shape of a Win32 DLL entry callback: a module instance handle, a
	/// 32-bit reason code and a reserved pointer, with the result returned as int, the width of a
	/// Win32 BOOL.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int InfraRawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	/// <summary>
	/// Takes the cleanup object by pointer and returns nothing, so the caller learns of no failure
	/// from the return value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyMainThreadCleanup(InfraMainThreadCleanup* p0);

	/// <summary>
	/// Takes no arguments and returns a plain int, so any meaning of its values comes from the
	/// native side.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static int QueryModuleState();

	/// <summary>
	/// ConstructString has five overloads that differ only in the second parameter: NativeString*,
	/// none, char*, Value* and sbyte*. C# chooses one at compile time from the static pointer type,
	/// so changing a local from char* to sbyte* silently moves the call to a different native entry
	/// point.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString* ConstructString(NativeString* p0, NativeString* p1);

	/// <summary>
	/// Builds the nested EmptyData object of NativeString into storage the caller supplies and
	/// returns a pointer of the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString.EmptyData* ConstructEmptyStringData(NativeString.EmptyData* p0);

	/// <summary>
	/// Counterpart of ConstructEmptyStringData; it takes the same pointer type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyEmptyStringData(NativeString.EmptyData* p0);

	/// <summary>
	/// Win32 millisecond tick count held in a uint, so it wraps to zero after 2^32 ms, about 49.7
	/// days. Elapsed time stays correct across one wrap if computed as an unsigned difference:
	/// start 4,294,967,000 and now 200 give now - start = 496. In a checked context that
	/// subtraction throws OverflowException instead.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static uint GetTickCount();

	/// <summary>
	/// Win32 compare-and-swap on the int at p0: p1 is stored only if the current value equals p2,
	/// and the value found before the call is always returned. With *p0 = 0, a call with (1, 0)
	/// returns 0 and sets 1; repeating it returns 1 and leaves 1, which tells the caller it lost
	/// the race.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int InterlockedCompareExchange(int* p0, int p1, int p2);

	/// <summary>
	/// Win32 atomic swap: p1 is stored at p0 and the previous value is returned, so a caller can
	/// both set a flag and learn whether it was already set in one step.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int InterlockedExchange(int* p0, int p1);

	/// <summary>
	/// Win32 atomic increment: returns the value after adding one, so the first increment of a zero
	/// count returns 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int InterlockedIncrement(int* p0);

	/// <summary>
	/// No arguments and no result; any failure is not reported through the return value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void ShutdownModule();

	/// <summary>
	/// Both arguments are char*, so the compiler cannot catch swapped operands; the int result is
	/// the only outcome returned.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int CompareStrings(char* p0, char* p1);

	/// <summary>
	/// Returns a pointer to a Locker; LockModule and UnlockModule take that same pointer type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static Module.Locker* GetModuleLocker();

	/// <summary>
	/// Each LockModule needs a matching UnlockModule on the same Locker; in managed code that means
	/// a try/finally around the locked region so an exception does not leave it held.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void LockModule(Module.Locker* p0);

	/// <summary>
	/// Releases what LockModule took on the same Locker pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void UnlockModule(Module.Locker* p0);

	/// <summary>
	/// Copy form of ConstructError: both arguments are Error*, so the compiler cannot tell
	/// destination from source if they are swapped. The other overloads take nothing, an error code
	/// with a message and flag, or a message and flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static Error* ConstructError(Error* p0, Error* p1);

	/// <summary>
	/// Takes the Error and a 32-bit code and returns a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint SetErrorCode(Error* p0, uint p1);

	/// <summary>
	/// MarshalAs U1 reads the native result as a one-byte bool instead of the four-byte Win32 BOOL
	/// that is the default for bool returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool HasErrorCode(Error* p0, uint p1);

	/// <summary>
	/// Returns the 32-bit code held by the Error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint GetErrorCode(Error* p0);

	/// <summary>
	/// The caller supplies the NativeString storage in p1 and receives a NativeString pointer back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString* GetErrorMessage(Error* p0, NativeString* p1);

	/// <summary>
	/// Ends an Error built by any ConstructError overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyError(Error* p0);

	/// <summary>
	/// Takes the string and a 32-bit size and returns an untyped buffer pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* ReserveStringBuffer(NativeString* p0, uint p1);

	/// <summary>
	/// Ends a value map built by either ConstructValueMap overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyValueMap(std.NativeValueMap* p0);

	/// <summary>
	/// Copy form of ConstructValueMap; both arguments share one type, so argument order is not
	/// checked by the compiler. The default form takes only the destination.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeValueMap* ConstructValueMap(std.NativeValueMap* p0, std.NativeValueMap* p1);

	/// <summary>
	/// Counterpart of ConstructRawBlock05, which builds the block from a NativeString.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyRawBlock05(RawBlock05* p0);

	/// <summary>
	/// Default form of ConstructString: only the destination storage is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString* ConstructString(NativeString* p0);

	/// <summary>
	/// Both sides are NativeString*, so swapped arguments still compile; the destination is the
	/// first. The char* overload assigns from raw characters instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString* AssignString(NativeString* p0, NativeString* p1);

	/// <summary>
	/// Takes the string and returns its characters as a raw char* for code that needs a pointer
	/// rather than a NativeString.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static char* GetStringChars(NativeString* p0);

	/// <summary>
	/// One-byte bool result, read as U1 rather than as a four-byte BOOL.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool IsStringEmpty(NativeString* p0);

	/// <summary>
	/// The character is marshalled as an unsigned 16-bit value, matching a C# char. The other
	/// AppendToString overload takes char*; passing a single char or a pointer decides which native
	/// function runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString* AppendToString(NativeString* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// Takes a destination string, a source string and a raw character pointer; the two
	/// NativeString* arguments have the same type, so their order is not checked.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString* ConcatenateString(NativeString* p0, NativeString* p1, char* p2);

	/// <summary>
	/// Compares a NativeString with raw characters and returns an int; StringEquals below returns a
	/// one-byte bool for the same pair of argument types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static int CompareString(NativeString* p0, char* p1);

	/// <summary>
	/// Ends a NativeString built by any ConstructString overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyString(NativeString* p0);

	/// <summary>
	/// Copy form for NativeStringBuilder. GetStringBuilderItem returns NativeString* by index and
	/// GetStringBuilderSize returns a count, so this type is used as an indexed collection of
	/// strings; SplitString fills one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeStringBuilder* ConstructStringBuilder(std.NativeStringBuilder* p0, std.NativeStringBuilder* p1);

	/// <summary>
	/// Ends a NativeStringBuilder.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyStringBuilder(std.NativeStringBuilder* p0);

	/// <summary>
	/// Begin and end of a NativeStringBuilder come back as NativeSequence values in storage the
	/// caller passes as p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeSequence* GetStringBuilderBegin(std.NativeStringBuilder* p0, std.NativeSequence* p1);

	/// <summary>
	/// End counterpart of GetStringBuilderBegin; SequenceIteratorsEqual takes the
	/// NativeSequenceBase type for comparing the two.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeSequence* GetStringBuilderEnd(std.NativeStringBuilder* p0, std.NativeSequence* p1);

	/// <summary>
	/// NativeVector is walked with five calls: begin, end, dereference, advance and equality, each
	/// working on const_iterator storage the caller owns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeVector.const_iterator* GetVectorBegin(std.NativeVector* p0, std.NativeVector.const_iterator* p1);

	/// <summary>
	/// The end iterator is compared against with VectorIteratorsEqual; DereferenceVectorIterator is
	/// given iterators that are not equal to it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeVector.const_iterator* GetVectorEnd(std.NativeVector* p0, std.NativeVector.const_iterator* p1);

	/// <summary>
	/// Returns a pointer to the item the iterator refers to.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeVectorItem* DereferenceVectorIterator(std.NativeVector.const_iterator* p0);

	/// <summary>
	/// The three-argument Advance calls take the iterator, a second iterator slot and an int, the
	/// shape of a C++ postfix increment; the one-argument Advance calls elsewhere have the prefix
	/// shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeVector.const_iterator* AdvanceVectorIterator(std.NativeVector.const_iterator* p0, std.NativeVector.const_iterator* p1, int p2);

	/// <summary>
	/// One-byte bool result; the loop over a vector ends when this reports the current iterator
	/// equal to the end.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool VectorIteratorsEqual(std.NativeVector.const_iterator* p0, std.NativeVector.const_iterator* p1);

	/// <summary>
	/// Default form of ConstructDeque; the copy form takes a second NativeDeque*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeDeque* ConstructDeque(std.NativeDeque* p0);

	/// <summary>
	/// Ends a deque built by either ConstructDeque overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyDeque(std.NativeDeque* p0);

	/// <summary>
	/// The item goes in by pointer to a uint; DereferenceDequeIterator returns uint*, so deque
	/// elements are 32-bit unsigned values.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void PushDequeItem(std.NativeDeque* p0, uint* p1);

	/// <summary>
	/// Takes the base sequence type, so both NativeSequence values from the string builder Begin
	/// and End calls are compared through it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool SequenceIteratorsEqual(std.NativeSequenceBase* p0, std.NativeSequenceBase* p1);

	/// <summary>
	/// Copy form for the fingerprint list; destination first, source second, same type for both.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeFingerprintList* ConstructFingerprintList(std.NativeFingerprintList* p0, std.NativeFingerprintList* p1);

	/// <summary>
	/// Ends a fingerprint list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyFingerprintList(std.NativeFingerprintList* p0);

	/// <summary>
	/// Begin and End return NativeFingerprintListIterator*, while Dereference, Advance and Equal
	/// take NativeFingerprintConstIterator*, so the walk uses the const iterator type for stepping
	/// and comparing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeFingerprintListIterator* GetFingerprintListBegin(std.NativeFingerprintList* p0, std.NativeFingerprintListIterator* p1);

	/// <summary>
	/// End counterpart; compared with FingerprintIteratorsEqual.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeFingerprintListIterator* GetFingerprintListEnd(std.NativeFingerprintList* p0, std.NativeFingerprintListIterator* p1);

	/// <summary>
	/// Returns a pointer to the DeviceFingerprintType element under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static LandeLix.Srv.DeviceFingerprintType* DereferenceFingerprintIterator(std.NativeFingerprintConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance: iterator, result slot, and an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeFingerprintConstIterator* AdvanceFingerprintIterator(std.NativeFingerprintConstIterator* p0, std.NativeFingerprintConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool; ends the fingerprint walk when the iterators compare equal.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool FingerprintIteratorsEqual(std.NativeFingerprintConstIterator* p0, std.NativeFingerprintConstIterator* p1);

	/// <summary>
	/// Copy form for the class list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeClassList* ConstructClassList(std.NativeClassList* p0, std.NativeClassList* p1);

	/// <summary>
	/// Ends a class list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyClassList(std.NativeClassList* p0);

	/// <summary>
	/// Begin and End work on NativeClassList.iterator, while ClassIteratorsEqual takes
	/// NativeClassList.const_iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeClassList.iterator* GetClassListBegin(std.NativeClassList* p0, std.NativeClassList.iterator* p1);

	/// <summary>
	/// End counterpart of GetClassListBegin.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeClassList.iterator* GetClassListEnd(std.NativeClassList* p0, std.NativeClassList.iterator* p1);

	/// <summary>
	/// Returns a pointer to the ClassType element under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static ClassType* DereferenceClassIterator(std.NativeClassList.iterator* p0);

	/// <summary>
	/// Postfix-shaped advance for class list iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeClassList.iterator* AdvanceClassIterator(std.NativeClassList.iterator* p0, std.NativeClassList.iterator* p1, int p2);

	/// <summary>
	/// Compares two class list const_iterators with a one-byte bool result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool ClassIteratorsEqual(std.NativeClassList.const_iterator* p0, std.NativeClassList.const_iterator* p1);

	/// <summary>
	/// Copy form for the nested list, whose elements are NativeInnerList objects.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeNestedList* ConstructNestedList(std.NativeNestedList* p0, std.NativeNestedList* p1);

	/// <summary>
	/// Ends a nested list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyNestedList(std.NativeNestedList* p0);

	/// <summary>
	/// Begin and End return NativeNestedListIterator*, while stepping and comparing use
	/// NativeNestedConstIterator*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeNestedListIterator* GetNestedListBegin(std.NativeNestedList* p0, std.NativeNestedListIterator* p1);

	/// <summary>
	/// End counterpart of GetNestedListBegin.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeNestedListIterator* GetNestedListEnd(std.NativeNestedList* p0, std.NativeNestedListIterator* p1);

	/// <summary>
	/// Dereferencing yields a whole NativeInnerList, so each step of the outer walk gives a list
	/// rather than a single value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeInnerList* DereferenceNestedIterator(std.NativeNestedConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance; a one-argument prefix-shaped overload appears further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeNestedConstIterator* AdvanceNestedIterator(std.NativeNestedConstIterator* p0, std.NativeNestedConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for nested list iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool NestedIteratorsEqual(std.NativeNestedConstIterator* p0, std.NativeNestedConstIterator* p1);

	/// <summary>
	/// Copy form for the password status list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativePasswordStatusList* ConstructPasswordStatusList(std.NativePasswordStatusList* p0, std.NativePasswordStatusList* p1);

	/// <summary>
	/// Ends a password status list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyPasswordStatusList(std.NativePasswordStatusList* p0);

	/// <summary>
	/// Begin and End return the list iterator type; stepping and comparing take
	/// NativePasswordStatusConstIterator*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativePasswordStatusListIterator* GetPasswordStatusListBegin(std.NativePasswordStatusList* p0, std.NativePasswordStatusListIterator* p1);

	/// <summary>
	/// End counterpart of GetPasswordStatusListBegin.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativePasswordStatusListIterator* GetPasswordStatusListEnd(std.NativePasswordStatusList* p0, std.NativePasswordStatusListIterator* p1);

	/// <summary>
	/// Returns a pointer to the TPasswordStatus element under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static Bio.Tbx.Management.TPasswordStatus* DereferencePasswordStatusIterator(std.NativePasswordStatusConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance for password status iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativePasswordStatusConstIterator* AdvancePasswordStatusIterator(std.NativePasswordStatusConstIterator* p0, std.NativePasswordStatusConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test that ends the password status walk.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool PasswordStatusIteratorsEqual(std.NativePasswordStatusConstIterator* p0, std.NativePasswordStatusConstIterator* p1);

	/// <summary>
	/// Builds a NativeString from UTF-16 characters, since a C# char* points to 16-bit chars; the
	/// sbyte* overload takes 8-bit characters instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static NativeString* ConstructString(NativeString* p0, char* p1);

	/// <summary>
	/// p0 is the address of a pointer slot and p1 the new pointer; a CurrentThreadImpl pointer
	/// comes back, the shape of a swap that reports the old occupant.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static ThreadNative.CurrentThreadImpl* ExchangeCurrentThread(ThreadNative.CurrentThreadImpl** p0, ThreadNative.CurrentThreadImpl* p1);

	/// <summary>
	/// The two NativeSequence arguments are structs passed by value, so native code gets copies and
	/// cannot move the caller's iterators; the char** slot and the returned NativeSequence* carry
	/// the results.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeSequence* CopySequence(std.NativeSequence* p0, std.NativeSequence p1, std.NativeSequence p2, char** p3);

	/// <summary>
	/// Builds a RawBlock05 from a NativeString into caller storage; DestroyRawBlock05 ends it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static RawBlock05* ConstructRawBlock05(RawBlock05* p0, NativeString* p1);

	/// <summary>
	/// p0 is a slot holding a WeakReference pointer and p1 the pointer to place there.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void StoreWeakReference(BaseFace.WeakReference** p0, BaseFace.WeakReference* p1);

	/// <summary>
	/// Shape of a compare-and-swap on the slot at p0: p1 and p2 are the two candidate pointers and
	/// a WeakReference pointer is returned for the caller to test.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static BaseFace.WeakReference* CompareExchangeWeakReference(BaseFace.WeakReference** p0, BaseFace.WeakReference* p1, BaseFace.WeakReference* p2);

	/// <summary>
	/// Builds the EmptyData nested in RawBlock05 into caller storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static RawBlock05.EmptyData* ConstructRawBlockEmptyData(RawBlock05.EmptyData* p0);

	/// <summary>
	/// Counterpart of ConstructRawBlockEmptyData.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyRawBlockEmptyData(RawBlock05.EmptyData* p0);

	/// <summary>
	/// Builds a NativeHandle into caller storage from a Clsid and a wide character string.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeHandle* CreateNativeHandle(NativeHandle* p0, Clsid* p1, char* p2);

	/// <summary>
	/// Sets up the WeakReference at p0 to refer to the BaseFace at p1; nothing is returned.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeWeakReference(BaseFace.WeakReference* p0, BaseFace* p1);

	/// <summary>
	/// Win32 power query returning a one-byte BOOLEAN, declared as byte rather than bool, so
	/// success is any nonzero value. On success the SYSTEM_POWER_CAPABILITIES struct at p0 is
	/// filled in, and the caller must supply storage of that struct's full size.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetPwrCapabilities(SYSTEM_POWER_CAPABILITIES* p0);

	/// <summary>
	/// Same argument types and one-byte bool result as HasErrorCode, so the compiler cannot tell
	/// the two apart at a call site; only the chosen name selects the entry point.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool MatchesErrorCode(Error* p0, uint p1);

	/// <summary>
	/// Win32 open of a named event: access mask, inherit flag as a BOOL int, and a wide name. It
	/// returns null on failure, with the error saved because of SetLastError; a non-null handle is
	/// released with CloseHandle.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* OpenEventW(uint p0, int p1, char* p2);

	/// <summary>
	/// Takes an Error, caller-supplied string storage and a 32-bit value, and returns the string
	/// pointer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* FormatErrorMessage(Error* p0, NativeString* p1, uint p2);

	/// <summary>
	/// Win32 call returning the current process id as a 32-bit value; it cannot fail.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetCurrentProcessId();

	/// <summary>
	/// Reads a 32-bit number from a PersistentProperties store by name; the third uint is passed
	/// alongside the name. WritePersistentNumber stores under the same kind of name.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint ReadPersistentNumber(PersistentProperties* p0, NativeString* p1, uint p2);

	/// <summary>
	/// The flag is marshalled as a one-byte bool to match the native parameter width.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WritePersistentFlag(PersistentProperties* p0, NativeString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Ends a MemoryProperties object; the ReadMemory and WriteMemory calls operate on the same
	/// type.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyMemoryProperties(MemoryProperties* p0);

	/// <summary>
	/// Two-argument form of new, with @ escaping the C# keyword; the (size, pointer) shape is that
	/// of the C++ placement form, which the C++ standard defines as returning its pointer argument
	/// without allocating.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(ulong p0, void* p1);

	/// <summary>
	/// Hashes a wide character string to a 32-bit value.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetSimpleStringHash(char* p0);

	/// <summary>
	/// Takes the Binary, a 32-bit size and two one-byte flags, and returns a byte pointer into the
	/// buffer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* ReserveBinary(Binary* p0, uint p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// Returns a byte pointer for the Binary given a 32-bit value.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* GetBinaryBuffer(Binary* p0, uint p1);

	/// <summary>
	/// C runtime copy of p2 bytes from p1 to p0, returning p0. The regions must not overlap, and
	/// both must stay fixed for the call if they lie in managed memory. The size is a 64-bit ulong,
	/// matching size_t in a 64-bit process.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memcpy(void* p0, void* p1, ulong p2);

	/// <summary>
	/// Takes an HRESULT and raises it as a C++ COM error exception, so control does not come back
	/// through a normal return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _com_issue_error(int p0);

	/// <summary>
	/// One-argument allocation form of new with a 64-bit size; delete below takes the pointer back.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(ulong p0);

	/// <summary>
	/// Loads a library by wide path and returns its module handle, or null on failure; each
	/// successful load is balanced by FreeLibrary.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* IsolationAwareLoadLibraryW(char* p0);

	/// <summary>
	/// Win32 BOOL result: nonzero means the load count was released.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FreeLibrary(HINSTANCE__* p0);

	/// <summary>
	/// Registry calls report failure through the returned code, with zero meaning success, not
	/// through the saved last error.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegCloseKey(HKEY__* p0);

	/// <summary>
	/// Win32 BOOL result: nonzero means the event was signalled.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetEvent(void* p0);

	/// <summary>
	/// Takes an untyped object pointer and returns nothing.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ReleaseObject(void* p0);

	/// <summary>
	/// Frees what the one-argument new returned; delete is not a C# keyword, so it needs no @
	/// escape.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	/// <summary>
	/// Win32 BOOL result; each handle from OpenEventW and similar calls is closed once, and a
	/// second close of the same value acts on whatever handle now has that number.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CloseHandle(void* p0);

	/// <summary>
	/// This call and the next four are MSVC C++ exception-handling helpers of the kind used when
	/// native C++ exceptions are caught in mixed code; Register and Unregister take the same object
	/// pointer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Returns an int size with no arguments.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static int __CxxQueryExceptionSize();

	/// <summary>
	/// Takes an exception pointer and returns an int result.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Takes two untyped pointers and returns an int result; Unregister takes the first pointer
	/// back.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Filter-shaped helper: three pointers and an int in, an int decision out.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Win32: frees the critical section's resources; the section must not be owned by any thread
	/// when this runs, and must be initialized again before any later use.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// C runtime fill: only the low byte of p1 is used, so 257 fills each of the p2 bytes with 1;
	/// returns p0.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memset(void* p0, int p1, ulong p2);

	/// <summary>
	/// MSVC runtime throw of a C++ exception described by the throw info at p1; it does not return
	/// normally.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Win32 free of local memory: returns null on success and the same pointer on failure, the
	/// reverse of most Win32 success checks.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalFree(void* p0);

	/// <summary>
	/// Searches raw characters for a raw substring and returns a char* result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* FindSubstring(char* p0, char* p1);

	/// <summary>
	/// Compares a NativeString with raw characters limited by a 32-bit count and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CompareStringPrefix(NativeString* p0, char* p1, uint p2);

	/// <summary>
	/// One-byte bool equality of a NativeString and raw characters; CompareString returns an int
	/// for the same argument types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StringEquals(NativeString* p0, char* p1);

	/// <summary>
	/// Default form of ConstructValueMap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeValueMap* ConstructValueMap(std.NativeValueMap* p0);

	/// <summary>
	/// Looks up a Value by NativeString key and returns it by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Value* GetMapValue(std.NativeValueMap* p0, NativeString* p1);

	/// <summary>
	/// Returns a 64-bit count of vector items matching the NativeString.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong CountVectorItems(std.NativeVector* p0, NativeString* p1);

	/// <summary>
	/// Searches the vector for a NativeString and writes the position into caller-supplied
	/// const_iterator storage, which can then be tested against GetVectorEnd.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeVector.const_iterator* FindVectorItem(std.NativeVector* p0, std.NativeVector.const_iterator* p1, NativeString* p2);

	/// <summary>
	/// The event set is used through an empty test, a first-element read, a first-element removal
	/// and an add.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeSet* ConstructEventSet(std.NativeSet* p0);

	/// <summary>
	/// Ends an event set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyEventSet(std.NativeSet* p0);

	/// <summary>
	/// One-byte bool; this is the only call here that tells whether GetFirstEvent has an element to
	/// return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsEventSetEmpty(std.NativeSet* p0);

	/// <summary>
	/// Returns the first EventType by pointer without removing it; RemoveFirstEvent drops it as a
	/// separate step.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Event.EventType* GetFirstEvent(std.NativeSet* p0);

	/// <summary>
	/// Drops the first event; reading it with GetFirstEvent has to happen before this call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void RemoveFirstEvent(std.NativeSet* p0);

	/// <summary>
	/// Adds an EventType passed by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AddEvent(std.NativeSet* p0, Event.EventType* p1);

	/// <summary>
	/// Builds a NativeString from a Value, such as the one GetMapValue returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* ConstructString(NativeString* p0, Value* p1);

	/// <summary>
	/// Clears the string's contents while leaving the object itself in use.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearString(NativeString* p0);

	/// <summary>
	/// Win32: releases one level of ownership; a thread that entered n times must leave n times
	/// before another thread can enter.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Win32: blocks until the calling thread owns the section and is reentrant for the owning
	/// thread.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Win32: must run on the section before any EnterCriticalSection, and the structure must stay
	/// at the same address until DeleteCriticalSection.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Maps one 32-bit code to another.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static uint TranslateErrorCode(uint p0);

	/// <summary>
	/// Default form of ConstructError.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Error* ConstructError(Error* p0);

	/// <summary>
	/// Both arguments are Error*, so swapped operands still compile; the first is the one assigned
	/// to.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Error* AssignError(Error* p0, Error* p1);

	/// <summary>
	/// Builds an Error from a 32-bit code, a message string and a one-byte flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Error* ConstructError(Error* p0, uint p1, NativeString* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// Builds an Error from a message string and a one-byte flag; InitializeError takes the same
	/// three argument types but returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Error* ConstructError(Error* p0, NativeString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Three NativeString arguments and a 64-bit long go into one UGeneratedPassword; two of the
	/// strings are adjacent, so their order is not checked by the compiler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern LandeLix.GenPwd.UGeneratedPassword* ConstructGeneratedPassword(LandeLix.GenPwd.UGeneratedPassword* p0, NativeString* p1, NativeString* p2, long p3, NativeString* p4);

	/// <summary>
	/// Reads a TFingerRecord from the archive and returns the archive pointer, a shape that allows
	/// chained reads; the TFingerRecordEx overload below is chosen when an Ex pointer is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ReadArchive* ReadFingerRecord(ReadArchive* p0, Gui.AppLauncher.TFingerRecord* p1);

	/// <summary>
	/// The record type enum is passed by value, followed by four NativeString pointers and a uint;
	/// the four strings share a type, so their order is not checked by the compiler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gui.AppLauncher.TFingerRecordEx* ConstructFingerRecordEx(Gui.AppLauncher.TFingerRecordEx* p0, Gui.AppLauncher.FingerRecordType p1, NativeString* p2, NativeString* p3, NativeString* p4, NativeString* p5, uint p6);

	/// <summary>
	/// Writes a TFingerRecordEx and returns the archive pointer for chaining.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern WriteArchive* WriteFingerRecord(WriteArchive* p0, Gui.AppLauncher.TFingerRecordEx* p1);

	/// <summary>
	/// Reads a TFingerRecordEx; it pairs with WriteFingerRecord so written records can be read back
	/// with the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ReadArchive* ReadFingerRecord(ReadArchive* p0, Gui.AppLauncher.TFingerRecordEx* p1);

	/// <summary>
	/// Fills caller-supplied NativeString storage and returns it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* GetTrayAppSrvBindString(NativeString* p0);

	/// <summary>
	/// Ends a NativeMap built by ConstructNativeMap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyNativeMap(std.NativeMap* p0);

	/// <summary>
	/// Ends a NativeMultiMap built by ConstructNativeMultiMap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyNativeMultiMap(std.NativeMultiMap* p0);

	/// <summary>
	/// Ends a TFingerRecordEx built by either ConstructFingerRecordEx overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyFingerRecordEx(Gui.AppLauncher.TFingerRecordEx* p0);

	/// <summary>
	/// Copy form for UGeneratedPassword; destination first.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern LandeLix.GenPwd.UGeneratedPassword* ConstructGeneratedPassword(LandeLix.GenPwd.UGeneratedPassword* p0, LandeLix.GenPwd.UGeneratedPassword* p1);

	/// <summary>
	/// Ends a UGeneratedPassword.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyGeneratedPassword(LandeLix.GenPwd.UGeneratedPassword* p0);

	/// <summary>
	/// Assigns raw wide characters to a NativeString; overload choice against the NativeString*
	/// form follows the static type of the second argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* AssignString(NativeString* p0, char* p1);

	/// <summary>
	/// Begin and end come back as char*, the same two types AssignStringRange accepts as a range.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* GetStringBegin(NativeString* p0);

	/// <summary>
	/// End counterpart of GetStringBegin.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* GetStringEnd(NativeString* p0);

	/// <summary>
	/// Appends raw characters rather than a single char.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* AppendToString(NativeString* p0, char* p1);

	/// <summary>
	/// Replaces the string's contents with the characters from p1 up to p2.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* AssignStringRange(NativeString* p0, char* p1, char* p2);

	/// <summary>
	/// Searches forward for raw characters and returns a char* result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* FindInString(NativeString* p0, char* p1);

	/// <summary>
	/// Reverse-direction counterpart of FindInString with the same argument types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* FindLastInString(NativeString* p0, char* p1);

	/// <summary>
	/// Copy form for the span list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeSpanList* ConstructSpanList(std.NativeSpanList* p0, std.NativeSpanList* p1);

	/// <summary>
	/// Ends a span list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroySpanList(std.NativeSpanList* p0);

	/// <summary>
	/// One-byte bool emptiness test for the span list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsSpanListEmpty(std.NativeSpanList* p0);

	/// <summary>
	/// Indexed access with a 64-bit index returning a NativeSpanRef pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeSpanRef* GetSpanAt(std.NativeSpanList* p0, ulong p1);

	/// <summary>
	/// Copy form of ConstructDeque.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeDeque* ConstructDeque(std.NativeDeque* p0, std.NativeDeque* p1);

	/// <summary>
	/// Begin and End return NativeDequeIterator*, while dereference, advance and equality take
	/// NativeDequeConstIterator*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeDequeIterator* GetDequeBegin(std.NativeDeque* p0, std.NativeDequeIterator* p1);

	/// <summary>
	/// End counterpart of GetDequeBegin.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeDequeIterator* GetDequeEnd(std.NativeDeque* p0, std.NativeDequeIterator* p1);

	/// <summary>
	/// Returns the element count as a 64-bit value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetDequeSize(std.NativeDeque* p0);

	/// <summary>
	/// Removes all elements while keeping the deque itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearDeque(std.NativeDeque* p0);

	/// <summary>
	/// Returns a pointer to the uint element under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint* DereferenceDequeIterator(std.NativeDequeConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance for deque iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeDequeConstIterator* AdvanceDequeIterator(std.NativeDequeConstIterator* p0, std.NativeDequeConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for deque iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool DequeIteratorsEqual(std.NativeDequeConstIterator* p0, std.NativeDequeConstIterator* p1);

	/// <summary>
	/// Default form for NativeMap; DestroyNativeMap ends it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeMap* ConstructNativeMap(std.NativeMap* p0);

	/// <summary>
	/// The key is a uint passed by pointer and the result is a NativeFingerRecordList pointer, so
	/// the map holds finger record lists keyed by 32-bit values.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerRecordList* GetMapEntry(std.NativeMap* p0, uint* p1);

	/// <summary>
	/// Mutable-iterator begin over the finger map tree; a const_iterator overload with the same
	/// name is chosen when const_iterator storage is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.iterator* GetFingerMapBegin(std.NativeFingerMapTree* p0, std.NativeFingerMapTree.iterator* p1);

	/// <summary>
	/// Mutable-iterator end; its const_iterator overload appears further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.iterator* GetFingerMapEnd(std.NativeFingerMapTree* p0, std.NativeFingerMapTree.iterator* p1);

	/// <summary>
	/// Returns a pointer to the NativeFingerMapEntry under a const_iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapEntry* DereferenceFingerMapIterator(std.NativeFingerMapTree.const_iterator* p0);

	/// <summary>
	/// Postfix-shaped advance; a one-argument overload of the same name advances without the result
	/// slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.const_iterator* AdvanceFingerMapIterator(std.NativeFingerMapTree.const_iterator* p0, std.NativeFingerMapTree.const_iterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for finger map const_iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool FingerMapIteratorsEqual(std.NativeFingerMapTree.const_iterator* p0, std.NativeFingerMapTree.const_iterator* p1);

	/// <summary>
	/// Default form for NativeFingerRecordList; the copy form is CopyFingerRecordList.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerRecordList* ConstructFingerRecordList(std.NativeFingerRecordList* p0);

	/// <summary>
	/// Ends a finger record list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyFingerRecordList(std.NativeFingerRecordList* p0);

	/// <summary>
	/// Copy form with destination first and source second, both of the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerRecordList* CopyFingerRecordList(std.NativeFingerRecordList* p0, std.NativeFingerRecordList* p1);

	/// <summary>
	/// Begin of a finger record list into caller iterator storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerRecordIterator* GetFingerRecordListBegin(std.NativeFingerRecordList* p0, std.NativeFingerRecordIterator* p1);

	/// <summary>
	/// End of a finger record list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerRecordIterator* GetFingerRecordListEnd(std.NativeFingerRecordList* p0, std.NativeFingerRecordIterator* p1);

	/// <summary>
	/// Adds a TFingerRecordEx passed by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AddFingerRecord(std.NativeFingerRecordList* p0, Gui.AppLauncher.TFingerRecordEx* p1);

	/// <summary>
	/// Same argument and return types as GetFingerRecordIteratorValue, so the two are
	/// interchangeable at the type level while calling different entry points.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gui.AppLauncher.TFingerRecordEx* DereferenceFingerRecordIterator(std.NativeFingerRecordIterator* p0);

	/// <summary>
	/// Postfix-shaped advance; a one-argument overload follows later.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerRecordIterator* AdvanceFingerRecordIterator(std.NativeFingerRecordIterator* p0, std.NativeFingerRecordIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for finger record iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool FingerRecordIteratorsEqual(std.NativeFingerRecordIterator* p0, std.NativeFingerRecordIterator* p1);

	/// <summary>
	/// Default form for NativeMultiMap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeMultiMap* ConstructNativeMultiMap(std.NativeMultiMap* p0);

	/// <summary>
	/// Mutable-iterator begin over the record tree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTree.iterator* GetRecordTreeBegin(std.NativeRecordTree* p0, std.NativeRecordTree.iterator* p1);

	/// <summary>
	/// Mutable-iterator end over the record tree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTree.iterator* GetRecordTreeEnd(std.NativeRecordTree* p0, std.NativeRecordTree.iterator* p1);

	/// <summary>
	/// Returns a pointer to the NativeRecordTreeEntry under a const_iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTreeEntry* DereferenceRecordTreeIterator(std.NativeRecordTree.const_iterator* p0);

	/// <summary>
	/// Postfix-shaped advance for record tree const_iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTree.const_iterator* AdvanceRecordTreeIterator(std.NativeRecordTree.const_iterator* p0, std.NativeRecordTree.const_iterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for record tree const_iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool RecordTreeIteratorsEqual(std.NativeRecordTree.const_iterator* p0, std.NativeRecordTree.const_iterator* p1);

	/// <summary>
	/// Copy form for the cell list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeCellList* ConstructCellList(std.NativeCellList* p0, std.NativeCellList* p1);

	/// <summary>
	/// Ends a cell list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyCellList(std.NativeCellList* p0);

	/// <summary>
	/// Begin of a cell list in the list iterator type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeCellListIterator* GetCellListBegin(std.NativeCellList* p0, std.NativeCellListIterator* p1);

	/// <summary>
	/// End of a cell list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeCellListIterator* GetCellListEnd(std.NativeCellList* p0, std.NativeCellListIterator* p1);

	/// <summary>
	/// Sets up caller-owned const iterator storage before it is used.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeCellConstIterator* ConstructCellIterator(std.NativeCellConstIterator* p0);

	/// <summary>
	/// Returns a pointer to the NativeCellRef under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeCellRef* DereferenceCellIterator(std.NativeCellConstIterator* p0);

	/// <summary>
	/// Prefix-shaped advance: only the iterator goes in.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeCellConstIterator* AdvanceCellIterator(std.NativeCellConstIterator* p0);

	/// <summary>
	/// One-byte bool equality test for cell iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CellIteratorsEqual(std.NativeCellConstIterator* p0, std.NativeCellConstIterator* p1);

	/// <summary>
	/// Default form for the password list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativePasswordList* ConstructPasswordList(std.NativePasswordList* p0);

	/// <summary>
	/// Ends a password list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyPasswordList(std.NativePasswordList* p0);

	/// <summary>
	/// Begin in the list iterator type; an overload with the const iterator type is chosen when
	/// const storage is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativePasswordListIterator* GetPasswordListBegin(std.NativePasswordList* p0, std.NativePasswordListIterator* p1);

	/// <summary>
	/// End in the list iterator type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativePasswordListIterator* GetPasswordListEnd(std.NativePasswordList* p0, std.NativePasswordListIterator* p1);

	/// <summary>
	/// Adds a UGeneratedPassword passed by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AddGeneratedPassword(std.NativePasswordList* p0, LandeLix.GenPwd.UGeneratedPassword* p1);

	/// <summary>
	/// Sets up caller-owned password const iterator storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativePasswordConstIterator* ConstructPasswordIterator(std.NativePasswordConstIterator* p0);

	/// <summary>
	/// Returns a pointer to the UGeneratedPassword under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern LandeLix.GenPwd.UGeneratedPassword* DereferencePasswordIterator(std.NativePasswordConstIterator* p0);

	/// <summary>
	/// Prefix-shaped advance for password iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativePasswordConstIterator* AdvancePasswordIterator(std.NativePasswordConstIterator* p0);

	/// <summary>
	/// One-byte bool equality test for password iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool PasswordIteratorsEqual(std.NativePasswordConstIterator* p0, std.NativePasswordConstIterator* p1);

	/// <summary>
	/// Copy form for the block list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeBlockList* ConstructBlockList(std.NativeBlockList* p0, std.NativeBlockList* p1);

	/// <summary>
	/// Ends a block list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyBlockList(std.NativeBlockList* p0);

	/// <summary>
	/// Assigns one block list to another; both are the same type, so argument order is not checked
	/// by the compiler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeBlockList* AssignBlockList(std.NativeBlockList* p0, std.NativeBlockList* p1);

	/// <summary>
	/// Begin of a block list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeBlockListIterator* GetBlockListBegin(std.NativeBlockList* p0, std.NativeBlockListIterator* p1);

	/// <summary>
	/// End of a block list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeBlockListIterator* GetBlockListEnd(std.NativeBlockList* p0, std.NativeBlockListIterator* p1);

	/// <summary>
	/// Returns the block count as 64-bit; indexes passed to GetBlockAt are of the same width.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetBlockCount(std.NativeBlockList* p0);

	/// <summary>
	/// Indexed access returning a RawBlock57 pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern RawBlock57* GetBlockAt(std.NativeBlockList* p0, ulong p1);

	/// <summary>
	/// Returns the last block by pointer; GetBlockCount tells whether there is one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern RawBlock57* GetLastBlock(std.NativeBlockList* p0);

	/// <summary>
	/// Default form for the file safe list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFileSafeList* ConstructFileSafeList(std.NativeFileSafeList* p0);

	/// <summary>
	/// Ends a file safe list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyFileSafeList(std.NativeFileSafeList* p0);

	/// <summary>
	/// Takes a 64-bit capacity for the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ReserveFileSafeList(std.NativeFileSafeList* p0, ulong p1);

	/// <summary>
	/// Begin of a file safe list in the list iterator type; a const iterator overload comes later.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFileSafeListIterator* GetFileSafeListBegin(std.NativeFileSafeList* p0, std.NativeFileSafeListIterator* p1);

	/// <summary>
	/// End of a file safe list in the list iterator type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFileSafeListIterator* GetFileSafeListEnd(std.NativeFileSafeList* p0, std.NativeFileSafeListIterator* p1);

	/// <summary>
	/// Returns the number of file safes as a 64-bit value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetFileSafeCount(std.NativeFileSafeList* p0);

	/// <summary>
	/// Adds a MyFileSafeType passed by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AddFileSafe(std.NativeFileSafeList* p0, SafeArchive.MyFileSafeType* p1);

	/// <summary>
	/// Same argument and return types as GetFileSafeIteratorValue.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern SafeArchive.MyFileSafeType* DereferenceFileSafeIterator(std.NativeFileSafeConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance; a one-argument overload follows later.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFileSafeConstIterator* AdvanceFileSafeIterator(std.NativeFileSafeConstIterator* p0, std.NativeFileSafeConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for file safe iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool FileSafeIteratorsEqual(std.NativeFileSafeConstIterator* p0, std.NativeFileSafeConstIterator* p1);

	/// <summary>
	/// Default form for NativeList, whose items are Binary objects.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeList* ConstructNativeList(std.NativeList* p0);

	/// <summary>
	/// Copy form; destination first.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeList* ConstructNativeList(std.NativeList* p0, std.NativeList* p1);

	/// <summary>
	/// Ends a NativeList built by either form.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyNativeList(std.NativeList* p0);

	/// <summary>
	/// Begin of a NativeList.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeListIterator* GetNativeListBegin(std.NativeList* p0, std.NativeListIterator* p1);

	/// <summary>
	/// End of a NativeList.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeListIterator* GetNativeListEnd(std.NativeList* p0, std.NativeListIterator* p1);

	/// <summary>
	/// Returns the item count as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetNativeListCount(std.NativeList* p0);

	/// <summary>
	/// Indexed access returning a Binary pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Binary* GetNativeListItem(std.NativeList* p0, ulong p1);

	/// <summary>
	/// Adds a Binary passed by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AddNativeListItem(std.NativeList* p0, Binary* p1);

	/// <summary>
	/// Returns the RawBlock57 under a block iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern RawBlock57* DereferenceBlockIterator(std.NativeBlockConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance for block iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeBlockConstIterator* AdvanceBlockIterator(std.NativeBlockConstIterator* p0, std.NativeBlockConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for block iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool BlockIteratorsEqual(std.NativeBlockConstIterator* p0, std.NativeBlockConstIterator* p1);

	/// <summary>
	/// Returns the Binary under a NativeList iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Binary* DereferenceNativeListIterator(std.NativeListConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance for NativeList iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeListConstIterator* AdvanceNativeListIterator(std.NativeListConstIterator* p0, std.NativeListConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for NativeList iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool NativeListIteratorsEqual(std.NativeListConstIterator* p0, std.NativeListConstIterator* p1);

	/// <summary>
	/// Copy form for the cell value list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeCellValueList* ConstructCellValueList(std.NativeCellValueList* p0, std.NativeCellValueList* p1);

	/// <summary>
	/// Ends a cell value list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyCellValueList(std.NativeCellValueList* p0);

	/// <summary>
	/// Returns the count as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetCellValueCount(std.NativeCellValueList* p0);

	/// <summary>
	/// Indexed access returning a NativeCellValue pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeCellValue* GetCellValueAt(std.NativeCellValueList* p0, ulong p1);

	/// <summary>
	/// Adds a NativeCellValue passed by pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AddCellValue(std.NativeCellValueList* p0, NativeCellValue* p1);

	/// <summary>
	/// Removes all cell values while keeping the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearCellValueList(std.NativeCellValueList* p0);

	/// <summary>
	/// Ends a NativeFingerMapEntry built by ConstructFingerMapEntry.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyFingerMapEntry(std.NativeFingerMapEntry* p0);

	/// <summary>
	/// The position argument p2 is a tree iterator passed by value, so native code gets a copy; the
	/// resulting iterator goes into the p1 storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.iterator* InsertFingerMapEntry(std.NativeFingerMapTree* p0, std.NativeFingerMapTree.iterator* p1, std.NativeFingerMapTree.iterator p2, std.NativeFingerMapEntry* p3);

	/// <summary>
	/// Prefix-shaped overload of AdvanceFingerMapIterator: only the iterator goes in.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.const_iterator* AdvanceFingerMapIterator(std.NativeFingerMapTree.const_iterator* p0);

	/// <summary>
	/// Returns the record count as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetFingerRecordCount(std.NativeFingerRecordList* p0);

	/// <summary>
	/// Removes all records while keeping the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearFingerRecordList(std.NativeFingerRecordList* p0);

	/// <summary>
	/// Reads the TFingerRecordEx under the iterator; the types match
	/// DereferenceFingerRecordIterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gui.AppLauncher.TFingerRecordEx* GetFingerRecordIteratorValue(std.NativeFingerRecordIterator* p0);

	/// <summary>
	/// Prefix-shaped advance for finger record iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerRecordIterator* AdvanceFingerRecordIterator(std.NativeFingerRecordIterator* p0);

	/// <summary>
	/// Returns the password count as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetPasswordCount(std.NativePasswordList* p0);

	/// <summary>
	/// Reads the MyFileSafeType under a const iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern SafeArchive.MyFileSafeType* GetFileSafeIteratorValue(std.NativeFileSafeConstIterator* p0);

	/// <summary>
	/// Prefix-shaped advance for file safe const iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFileSafeConstIterator* AdvanceFileSafeIterator(std.NativeFileSafeConstIterator* p0);

	/// <summary>
	/// Returns the finger map's entry count as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetFingerMapSize(std.NativeFingerMapTree* p0);

	/// <summary>
	/// Prefix-shaped advance for the mutable finger map iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.iterator* AdvanceFingerMapMutableIterator(std.NativeFingerMapTree.iterator* p0);

	/// <summary>
	/// Copy form for TFingerRecordEx; destination first.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gui.AppLauncher.TFingerRecordEx* ConstructFingerRecordEx(Gui.AppLauncher.TFingerRecordEx* p0, Gui.AppLauncher.TFingerRecordEx* p1);

	/// <summary>
	/// Ends a finger map tree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyFingerMap(std.NativeFingerMapTree* p0);

	/// <summary>
	/// Ends a record tree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyRecordTree(std.NativeRecordTree* p0);

	/// <summary>
	/// Takes a 32-bit size and returns a char* into the string for direct writing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* GetWritableStringBuffer(NativeString* p0, uint p1);

	/// <summary>
	/// Ends a NativeFingerMapNode built by ConstructFingerMapNode.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyFingerMapNode(std.NativeFingerMapNode* p0);

	/// <summary>
	/// Ends a NativeRecordTreeNode built by ConstructRecordTreeNode.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyRecordTreeNode(std.NativeRecordTreeNode* p0);

	/// <summary>
	/// Ends a NativeRecordTreeEntry built by ConstructRecordTreeEntry.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyRecordTreeEntry(std.NativeRecordTreeEntry* p0);

	/// <summary>
	/// Const overload of GetFingerMapBegin, selected because the second argument is const_iterator
	/// storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.const_iterator* GetFingerMapBegin(std.NativeFingerMapTree* p0, std.NativeFingerMapTree.const_iterator* p1);

	/// <summary>
	/// Const overload of GetFingerMapEnd.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapTree.const_iterator* GetFingerMapEnd(std.NativeFingerMapTree* p0, std.NativeFingerMapTree.const_iterator* p1);

	/// <summary>
	/// Returns the entry under a mutable finger map iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapEntry* DereferenceFingerMapMutableIterator(std.NativeFingerMapTree.iterator* p0);

	/// <summary>
	/// Like InsertFingerMapEntry: the position iterator goes by value and the result goes to p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTree.iterator* InsertRecordTreeEntry(std.NativeRecordTree* p0, std.NativeRecordTree.iterator* p1, std.NativeRecordTree.iterator p2, std.NativeRecordTreeEntry* p3);

	/// <summary>
	/// Prefix-shaped advance for the mutable record tree iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTree.iterator* AdvanceRecordTreeMutableIterator(std.NativeRecordTree.iterator* p0);

	/// <summary>
	/// Returns the entry under a mutable record tree iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTreeEntry* DereferenceRecordTreeMutableIterator(std.NativeRecordTree.iterator* p0);

	/// <summary>
	/// Const-iterator overload of GetPasswordListBegin.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativePasswordConstIterator* GetPasswordListBegin(std.NativePasswordList* p0, std.NativePasswordConstIterator* p1);

	/// <summary>
	/// Const-iterator overload of GetPasswordListEnd.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativePasswordConstIterator* GetPasswordListEnd(std.NativePasswordList* p0, std.NativePasswordConstIterator* p1);

	/// <summary>
	/// Takes a 64-bit target count for the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ResizePasswordList(std.NativePasswordList* p0, ulong p1);

	/// <summary>
	/// Indexed access with a 64-bit index returning a UGeneratedPassword pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern LandeLix.GenPwd.UGeneratedPassword* GetPasswordAt(std.NativePasswordList* p0, ulong p1);

	/// <summary>
	/// Removes all passwords while keeping the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearPasswordList(std.NativePasswordList* p0);

	/// <summary>
	/// Const-iterator overload of GetFileSafeListBegin.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFileSafeConstIterator* GetFileSafeListBegin(std.NativeFileSafeList* p0, std.NativeFileSafeConstIterator* p1);

	/// <summary>
	/// Const-iterator overload of GetFileSafeListEnd.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFileSafeConstIterator* GetFileSafeListEnd(std.NativeFileSafeList* p0, std.NativeFileSafeConstIterator* p1);

	/// <summary>
	/// Takes a 64-bit target count for the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ResizeFileSafeList(std.NativeFileSafeList* p0, ulong p1);

	/// <summary>
	/// Indexed access returning a MyFileSafeType pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern SafeArchive.MyFileSafeType* GetFileSafeAt(std.NativeFileSafeList* p0, ulong p1);

	/// <summary>
	/// Removes all file safes while keeping the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearFileSafeList(std.NativeFileSafeList* p0);

	/// <summary>
	/// Builds a finger map node into caller storage; ConstructFingerMapEntry then takes that node.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapNode* ConstructFingerMapNode(std.NativeFingerMapNode* p0);

	/// <summary>
	/// Builds a record tree node into caller storage; ConstructRecordTreeEntry then takes it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTreeNode* ConstructRecordTreeNode(std.NativeRecordTreeNode* p0);

	/// <summary>
	/// Copies the string into an untyped buffer of 32-bit size and returns a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CopyStringToBuffer(NativeString* p0, void* p1, uint p2);

	/// <summary>
	/// Same as CopyStringToBuffer with one more 32-bit argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint CopyStringToBufferEx(NativeString* p0, void* p1, uint p2, uint p3);

	/// <summary>
	/// Builds a finger map entry from a node pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeFingerMapEntry* ConstructFingerMapEntry(std.NativeFingerMapEntry* p0, std.NativeFingerMapNode* p1);

	/// <summary>
	/// Builds a record tree entry from a node pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRecordTreeEntry* ConstructRecordTreeEntry(std.NativeRecordTreeEntry* p0, std.NativeRecordTreeNode* p1);

	/// <summary>
	/// Reads a UGeneratedPassword and returns the archive pointer for chaining;
	/// WriteGeneratedPassword is its counterpart.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ReadArchive* ReadGeneratedPassword(ReadArchive* p0, LandeLix.GenPwd.UGeneratedPassword* p1);

	/// <summary>
	/// Writes a UGeneratedPassword and returns the archive pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern WriteArchive* WriteGeneratedPassword(WriteArchive* p0, LandeLix.GenPwd.UGeneratedPassword* p1);

	/// <summary>
	/// Writes a MyFileSafeType; ReadFileSafe reads the same type back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern WriteArchive* WriteFileSafe(WriteArchive* p0, SafeArchive.MyFileSafeType* p1);

	/// <summary>
	/// Reads a MyFileSafeType and returns the archive pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ReadArchive* ReadFileSafe(ReadArchive* p0, SafeArchive.MyFileSafeType* p1);

	/// <summary>
	/// Takes a 64-bit target count for the list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ResizeFingerRecordList(std.NativeFingerRecordList* p0, ulong p1);

	/// <summary>
	/// Indexed access returning a TFingerRecordEx pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Gui.AppLauncher.TFingerRecordEx* GetFingerRecordAt(std.NativeFingerRecordList* p0, ulong p1);

	/// <summary>
	/// Returns a 32-bit id with no arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static uint GetSessionId();

	/// <summary>
	/// Win32: p1 holds the buffer size in chars on entry; on success it receives the length copied
	/// without the terminator, and on a too-small buffer the call fails and p1 receives the size
	/// needed. With a 16-char buffer and the name HOST, the call returns nonzero and sets p1 to 4.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetComputerNameW(char* p0, uint* p1);

	/// <summary>
	/// Win32 dispatch of a message to its window procedure; the result is that procedure's LRESULT,
	/// 64-bit here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long DispatchMessage(tagMSG* p0);

	/// <summary>
	/// Win32: turns key messages into character messages; in a message loop it runs on the MSG
	/// before DispatchMessage is given the same MSG.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TranslateMessage(tagMSG* p0);

	/// <summary>
	/// Both string arguments are NativeString*, so swapping them still compiles; the returned
	/// pointer carries the string read.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* ReadMemoryString(MemoryProperties* p0, NativeString* p1, NativeString* p2);

	/// <summary>
	/// Win32 BOOL result: nonzero on success, with the error saved for Marshal.GetLastWin32Error on
	/// failure.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetFileAttributesW(char* p0, uint p1);

	/// <summary>
	/// Win32: the buffer at p1 must hold at least MAX_PATH, 260 chars; p2 selects the folder and a
	/// nonzero p3 asks for it to be created if absent.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SHGetSpecialFolderPathW(NativeWindow* p0, char* p1, int p2, int p3);

	/// <summary>
	/// Frees an item id list such as the one ILCreateFromPathW returns.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void ILFree(_ITEMIDLIST* p0);

	/// <summary>
	/// Shell change notice: p0 is the event, and p1 says how the two item pointers are to be read.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void SHChangeNotify(int p0, uint p1, void* p2, void* p3);

	/// <summary>
	/// Returns a new item id list for the path, or null on failure; each non-null result is passed
	/// to ILFree once.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static _ITEMIDLIST* ILCreateFromPathW(char* p0);

	/// <summary>
	/// The Binary result slot comes before the name here, while WriteMemoryBinary takes the name
	/// first.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Binary* ReadMemoryBinary(MemoryProperties* p0, Binary* p1, NativeString* p2);

	/// <summary>
	/// Stores a 32-bit number under a name.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WriteMemoryNumber(MemoryProperties* p0, NativeString* p1, uint p2);

	/// <summary>
	/// Stores a Binary under a name.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WriteMemoryBinary(MemoryProperties* p0, NativeString* p1, Binary* p2);

	/// <summary>
	/// Name and value are both NativeString*, so their order is not checked by the compiler.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WriteMemoryString(MemoryProperties* p0, NativeString* p1, NativeString* p2);

	/// <summary>
	/// Win32: a result greater than 32 means success; smaller values are error codes rather than a
	/// usable module handle.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* ShellExecuteW(NativeWindow* p0, char* p1, char* p2, char* p3, char* p4, int p5);

	/// <summary>
	/// Serializes the properties into the Binary given and returns a Binary pointer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Binary* SerializeProperties(Properties* p0, Binary* p1);

	/// <summary>
	/// Loads the properties from the Binary given.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeserializeProperties(Properties* p0, Binary* p1);

	/// <summary>
	/// Reads from the archive with a uint pointer and a 32-bit count and returns a byte pointer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* ReadArchiveBytes(ReadArchive* p0, uint* p1, uint p2);

	/// <summary>
	/// Returns the Binary's size as a uint, so at most 4,294,967,295 bytes.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetBinarySize(Binary* p0);

	/// <summary>
	/// Sets the Binary's contents from p2 bytes at p1 and returns an int.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AssignBinary(Binary* p0, void* p1, uint p2);

	/// <summary>
	/// Win32 pause in milliseconds; 0 gives up the rest of the time slice to ready threads.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void Sleep(uint p0);

	/// <summary>
	/// Copy form for the reader list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeReaderList* ConstructReaderList(std.NativeReaderList* p0, std.NativeReaderList* p1);

	/// <summary>
	/// Ends a reader list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyReaderList(std.NativeReaderList* p0);

	/// <summary>
	/// Begin of a reader list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeReaderListIterator* GetReaderListBegin(std.NativeReaderList* p0, std.NativeReaderListIterator* p1);

	/// <summary>
	/// End of a reader list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeReaderListIterator* GetReaderListEnd(std.NativeReaderList* p0, std.NativeReaderListIterator* p1);

	/// <summary>
	/// Returns the ReaderInfo under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern PassportSecurity.ScHelper.ReaderInfo* DereferenceReaderIterator(std.NativeReaderConstIterator* p0);

	/// <summary>
	/// Postfix-shaped advance for reader iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeReaderConstIterator* AdvanceReaderIterator(std.NativeReaderConstIterator* p0, std.NativeReaderConstIterator* p1, int p2);

	/// <summary>
	/// One-byte bool equality test for reader iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ReaderIteratorsEqual(std.NativeReaderConstIterator* p0, std.NativeReaderConstIterator* p1);

	/// <summary>
	/// Win32: the active window on the calling thread's message queue, or null when there is none.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeWindow* GetActiveWindow();

	/// <summary>
	/// Parses a NativeString into a 32-bit unsigned value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint ParseUnsigned(NativeString* p0);

	/// <summary>
	/// Returns an HRESULT; values with the top bit set are negative as int, so a check of less than
	/// zero detects failure and zero is success. COM must be initialized on the calling thread.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CoGetObject(char* p0, tagBIND_OPTS* p1, _GUID* p2, void** p3);

	/// <summary>
	/// Like _com_issue_error but also takes an object and an interface id from which the error
	/// details can be taken; it does not return normally.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

	/// <summary>
	/// Win32: p0 holds the allocation flags and p1 the byte count as 64-bit; the result is null on
	/// failure and is released with LocalFree.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalAlloc(uint p0, ulong p1);

	/// <summary>
	/// Win32: the length in chars without the terminator, and 0 for a null pointer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// p4 is typed char* for the buffer; with the allocate-buffer flag, Win32 reads it as the
	/// address of a pointer and the allocated text is later freed with LocalFree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint FormatMessage(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);

	/// <summary>
	/// Frees a BSTR from SysAllocString; a null argument does nothing.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SysFreeString(char* p0);

	/// <summary>
	/// Copies a null-terminated wide string into a new BSTR, or returns null on null input or
	/// failure.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocString(char* p0);

	/// <summary>
	/// Counterpart of ReadPersistentNumber on the same store type.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void WritePersistentNumber(PersistentProperties* p0, NativeString* p1, uint p2);

	/// <summary>
	/// The index is a signed int while GetStringLength returns uint; C# compares int with uint by
	/// widening both to long, so a loop with i &lt; GetStringLength(s) does not wrap. The result is
	/// marshalled as a 16-bit char.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public unsafe static extern char GetStringChar(NativeString* p0, int p1);

	/// <summary>
	/// Returns the length as uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetStringLength(NativeString* p0);

	/// <summary>
	/// Copy form for the raw block set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRawBlockSet* ConstructRawBlockSet(std.NativeRawBlockSet* p0, std.NativeRawBlockSet* p1);

	/// <summary>
	/// Ends a raw block set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyRawBlockSet(std.NativeRawBlockSet* p0);

	/// <summary>
	/// Begin of a raw block set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRawBlockSetIterator* GetRawBlockSetBegin(std.NativeRawBlockSet* p0, std.NativeRawBlockSetIterator* p1);

	/// <summary>
	/// End of a raw block set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRawBlockSetIterator* GetRawBlockSetEnd(std.NativeRawBlockSet* p0, std.NativeRawBlockSetIterator* p1);

	/// <summary>
	/// Sets up NativeTree storage; read, advance and compare work on it much like an iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeTree* ConstructNativeTree(std.NativeTree* p0);

	/// <summary>
	/// Returns the RawBlock52 under the tree position.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern RawBlock52* GetNativeTreeValue(std.NativeTree* p0);

	/// <summary>
	/// Moves the tree position in place and returns it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeTree* AdvanceNativeTree(std.NativeTree* p0);

	/// <summary>
	/// One-byte bool equality test for tree positions.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool NativeTreesEqual(std.NativeTree* p0, std.NativeTree* p1);

	/// <summary>
	/// Sets up raw block set iterator storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRawBlockSetIterator* ConstructRawBlockSetIterator(std.NativeRawBlockSetIterator* p0);

	/// <summary>
	/// Returns the RawBlock52 under the iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern RawBlock52* DereferenceRawBlockSetIterator(std.NativeRawBlockSetIterator* p0);

	/// <summary>
	/// Prefix-shaped advance for raw block set iterators.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeRawBlockSetIterator* AdvanceRawBlockSetIterator(std.NativeRawBlockSetIterator* p0);

	/// <summary>
	/// Copy form for the step list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeProvStepList* ConstructProvStepList(std.NativeProvStepList* p0, std.NativeProvStepList* p1);

	/// <summary>
	/// Ends a step list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyProvStepList(std.NativeProvStepList* p0);

	/// <summary>
	/// Returns the step count as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetProvStepCount(std.NativeProvStepList* p0);

	/// <summary>
	/// Indexed access returning a ProvStep pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Otp.ProvStep* GetProvStepAt(std.NativeProvStepList* p0, ulong p1);

	/// <summary>
	/// Copy form for the token info map.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeTokenInfoMap* ConstructTokenInfoMap(std.NativeTokenInfoMap* p0, std.NativeTokenInfoMap* p1);

	/// <summary>
	/// Ends a token info map.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyTokenInfoMap(std.NativeTokenInfoMap* p0);

	/// <summary>
	/// Begin of the token info map.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeTokenInfoMapIterator* GetTokenInfoMapBegin(std.NativeTokenInfoMap* p0, std.NativeTokenInfoMapIterator* p1);

	/// <summary>
	/// End of the token info map.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeTokenInfoMapIterator* GetTokenInfoMapEnd(std.NativeTokenInfoMap* p0, std.NativeTokenInfoMapIterator* p1);

	/// <summary>
	/// Sets up NativeTreeNode storage for walking the token info map.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeTreeNode* ConstructTreeNode(std.NativeTreeNode* p0);

	/// <summary>
	/// Returns the SdtidTokenInfo at the node.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern Otp.Rsa.RsaService.SdtidTokenInfo* GetTreeNodeValue(std.NativeTreeNode* p0);

	/// <summary>
	/// Moves the node in place and returns it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeTreeNode* AdvanceTreeNode(std.NativeTreeNode* p0);

	/// <summary>
	/// One-byte bool equality test for nodes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool TreeNodesEqual(std.NativeTreeNode* p0, std.NativeTreeNode* p1);

	/// <summary>
	/// Same argument types as the message-and-flag ConstructError but returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeError(Error* p0, NativeString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Copy form for the inner list returned by the nested list calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeInnerList* ConstructInnerList(std.NativeInnerList* p0, std.NativeInnerList* p1);

	/// <summary>
	/// Ends an inner list.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyInnerList(std.NativeInnerList* p0);

	/// <summary>
	/// One-byte bool prefix test of a NativeString against raw characters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StringStartsWith(NativeString* p0, char* p1);

	/// <summary>
	/// Returns the number of strings in the builder as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetStringBuilderSize(std.NativeStringBuilder* p0);

	/// <summary>
	/// Indexed access returning a NativeString pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* GetStringBuilderItem(std.NativeStringBuilder* p0, ulong p1);

	/// <summary>
	/// Sets up nested const iterator storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeNestedConstIterator* ConstructNestedIterator(std.NativeNestedConstIterator* p0);

	/// <summary>
	/// Returns the inner list under the nested iterator, with the same types as
	/// DereferenceNestedIterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeInnerList* GetNestedIteratorTarget(std.NativeNestedConstIterator* p0);

	/// <summary>
	/// Prefix-shaped overload of AdvanceNestedIterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeNestedConstIterator* AdvanceNestedIterator(std.NativeNestedConstIterator* p0);

	/// <summary>
	/// Returns the cell count as 64-bit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong GetCellCount(std.NativeCellList* p0);

	/// <summary>
	/// Indexed access returning a NativeCellRef pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeCellRef* GetCellAt(std.NativeCellList* p0, ulong p1);

	/// <summary>
	/// Builds a NativeString from 8-bit characters; sbyte* selects this overload over the char*
	/// one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern NativeString* ConstructString(NativeString* p0, sbyte* p1);

	/// <summary>
	/// Fills the builder with pieces of the string split on the raw characters in p2.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeStringBuilder* SplitString(NativeString* p0, std.NativeStringBuilder* p1, char* p2);

	/// <summary>
	/// C runtime: parses digits in base p2 and stores the stop position in p1. Input 42abc in base
	/// 10 gives 42 with p1 pointing at the a. Overflow yields the largest unsigned long, which is
	/// 32-bit on Windows, matching the uint return.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint wcstoul(char* p0, char** p1, int p2);

	/// <summary>
	/// Fills the Binary with a byte value using two 32-bit arguments.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FillBinary(Binary* p0, byte p1, uint p2, uint p3);

	/// <summary>
	/// Takes a 32-bit size and a one-byte flag.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ResizeBinary(Binary* p0, uint p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Ends a Binary.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyBinary(Binary* p0);

	/// <summary>
	/// Returns an untyped pointer with no arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* _getFiberPtrId();

	/// <summary>
	/// C runtime: reports a runtime error code and exits, so it does not return.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _amsg_exit(int p0);

	/// <summary>
	/// C runtime: sets the stack security cookie and belongs early in startup before protected
	/// functions run.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void __security_init_cookie();

	/// <summary>
	/// Overload taking a message and an inner Exception; the one-argument form takes only the
	/// message.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void ThrowModuleLoadException(string p0, Exception p1);

	/// <summary>
	/// Message-only overload of ThrowModuleLoadException.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void ThrowModuleLoadException(string p0);

	/// <summary>
	/// No arguments and no result.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void InitializeModuleDefaults();

	/// <summary>
	/// Takes two Exception objects.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// Takes an EventHandler delegate, so the registered callback is managed code.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void RegisterModuleUninitializer(EventHandler p0);

	/// <summary>
	/// C runtime: runs the registered exit handlers and flushes streams without ending the process.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _cexit();

	/// <summary>
	/// C runtime pointer encoding: _decode_pointer of an encoded value gives back the original, and
	/// an encoded value is not a usable pointer by itself.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void* _encode_pointer(void* p0);

	/// <summary>
	/// Reverses _encode_pointer.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void* _decode_pointer(void* p0);

	/// <summary>
	/// Returns the encoded form of null, which a stored encoded pointer is compared against to
	/// detect empty.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void* _encoded_null();

	/// <summary>
	/// Takes exception pointers and returns an int filter decision.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// C++ terminate: runs the terminate handler, which by default aborts; it does not return.
	/// </summary>
	[DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void terminate();


	/// <summary>
	/// FixedAddressValueType keeps the static value type at one address for its lifetime, so native
	/// code can hold a pointer to it. These fields are shared by all threads without any lock in
	/// their declaration.
	/// </summary>
	[FixedAddressValueType]
	internal static Localization.Progress.State CurrentState;

	/// <summary>
	/// Shared one-byte flag at a fixed address; readers and writers on different threads rely on
	/// their own ordering.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsRunning;

	/// <summary>
	/// Second progress state of the same type as CurrentState.
	/// </summary>
	[FixedAddressValueType]
	internal static Localization.Progress.State PreviousState;

	/// <summary>
	/// Third progress state of the same type.
	/// </summary>
	[FixedAddressValueType]
	internal static Localization.Progress.State TargetState;

	/// <summary>
	/// Plain int at a fixed address; nothing in its declaration ties it to Limit.
	/// </summary>
	[FixedAddressValueType]
	internal static int Position;

	/// <summary>
	/// Plain int at a fixed address; any rule relating it to Position is kept by the code that
	/// writes them.
	/// </summary>
	[FixedAddressValueType]
	internal static int Limit;

	/// <summary>
	/// Fourth progress state of the same type.
	/// </summary>
	[FixedAddressValueType]
	internal static Localization.Progress.State LastState;

	/// <summary>
	/// 64-bit count at a fixed address, next to the two function pointer table fields.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Points into a table of managed function pointers to parameterless void functions; an element
	/// is called only in unsafe code. With the end field, the slots between them number end -
	/// begin: end = begin + 3 means three entries.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Same pointer type as __onexitbegin_app_domain; subtracting the two gives an element count,
	/// not a byte count.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// LocaleInfo value at a fixed address, shared by all threads.
	/// </summary>
	[FixedAddressValueType]
	internal static Localization.LocaleInfo SharedContext;
}

/*
 * Declares the unmanaged entry points and pinned statics for Module1. The entry points cover Win32
 * pointer encoding, C runtime memory, file I/O and C++ exception helpers, Winsock calls, C runtime
 * startup settings, and a set of routines over Dtapi types such as DtDevice, DtCaps, DtAtsc3Pars,
 * DtModPars and DtDongle. No method has a managed body. Each is either a DllImport with an
 * explicit stdcall or cdecl convention, or an extern marked MethodImplOptions.Unmanaged with no
 * DllImport, whose code the runtime binds inside the same module. Every field carries
 * FixedAddressValueType, so native code can keep its address while managed code reads and writes
 * it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using b;
using Dtapi;
using std;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the life of its app domain, so a
    /// native pointer taken to it stays valid while the garbage collector moves other data; the
    /// same holds for every static below.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress tw;

    [FixedAddressValueType]
    internal static int ty;

    [FixedAddressValueType]
    internal static Progress tz;

    [FixedAddressValueType]
    internal static int ue;

    [FixedAddressValueType]
    internal static Progress uf;

    [FixedAddressValueType]
    internal static bool uh;

    [FixedAddressValueType]
    internal static Progress ui;

    /// <summary>
    /// The type delegate*&lt;void&gt;* points at slots that each hold an unmanaged function pointer
    /// taking and returning nothing, so code can step through the slots and call each one.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    [FixedAddressValueType]
    internal static unsafe void* uv;

    [FixedAddressValueType]
    internal static int uw;

    /// <summary>
    /// Unsigned, so the count cannot go negative; past uint.MaxValue it wraps to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Reverses EncodePointer within the same process; a pointer that was never encoded comes back
    /// as a different, unusable value. The ReliabilityContract lets it run inside a constrained
    /// execution region, since it promises to succeed without corrupting state.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall)]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Returns a value that only DecodePointer in this process turns back into the original
    /// pointer, so any function pointer stored in encoded form must be decoded before it is called.
    /// SuppressUnmanagedCodeSecurity skips the per-call permission stack walk, here and on every
    /// extern below.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall)]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// SetLastError = true makes the marshaller save the thread's last Win32 error right after the
    /// call, readable through Marshal.GetLastWin32Error; every DllImport below with that flag
    /// behaves the same. This releases the reference held by exception_ptr storage that
    /// __ExceptionPtrCopy filled.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    /// <summary>
    /// Fills the second std::exception data block from the first; each target filled this way must
    /// later go through __std_exception_destroy exactly once.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Copies an exception_ptr from the second argument into the first; each copy holds its own
    /// reference and needs its own __ExceptionPtrDestroy.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// DtDevice, DtIpPars, DtAtsc3Pars, DtMplpOutpChannel, DtModPars and DtDongle each have one
    /// routine that takes and returns a pointer to the type and one that takes it and returns
    /// nothing. Here bet and beu form that pair for DtDevice.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtDevice* bet(DtDevice* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void beu(DtDevice* p0);

    /// <summary>
    /// The sbyte* buffer holds 8-bit characters, unlike the char* buffer of bgg, whose elements are
    /// 16-bit UTF-16 units.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bev(DtDeviceDesc* p0, int p1, sbyte* p2, int p3);

    /// <summary>
    /// bew also has a one-argument overload further down; C# picks between them by argument count
    /// alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bew(void* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Never returns; by default the C runtime invalid-parameter handler ends the process, so no
    /// statement after a call to it runs.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* bhh(sbyte* p0, int p1);

    /// <summary>
    /// In a catch handler the order is fixed: size a buffer with this value, fill it with
    /// __CxxRegisterExceptionObject, ask __CxxDetectRethrow, then pass that answer to
    /// __CxxUnregisterExceptionObject. This stops the object from being destroyed while a rethrow
    /// still carries it.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Raises the object at the first argument as a C++ exception, typed by the throw information,
    /// and does not return normally.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* bfa(uint p0);

    /// <summary>
    /// Returns nonzero when the exception being handled is a rethrow of the registered one.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// Returns zero on success and stores the opened stream through the first argument; on failure
    /// it returns an errno value and stores a null stream. The mode string is 8-bit, and each
    /// successful open needs one fclose.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// Decides from the exception pointers and the catch description in the other arguments whether
    /// a C++ catch clause takes the exception; its result is for use as an exception filter value.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Returns the number of complete items written, fewer than requested on error. The uint
    /// parameters stand where size_t is expected, so these declarations match only a target whose
    /// size_t is 32 bits.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// The argument is in milliseconds; zero gives up the rest of the current time slice.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bfb(sbyte* p0);

    /// <summary>
    /// Returns zero on success and EOF on failure; the stream pointer must not be used afterwards
    /// in either case.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fclose(_iobuf* p0);

    /// <summary>
    /// The @ prefix lets C# use the keyword as a method name. It allocates the given number of
    /// bytes, which go back through delete with the same size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Copies correctly even when source and destination overlap, and returns the destination
    /// pointer; the count is in bytes.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// DtCmPars, DtAtsc3PlpPars (bfj) and DtAtsc3SubframePars (aic) have only the routine that
    /// takes and returns a pointer to the type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtCmPars* bfc(DtCmPars* p0);

    /// <summary>
    /// bfd also has a one-argument overload further down; the int argument alone chooses this one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtCaps* bfd(DtCaps* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtCaps* bfe(DtCaps* p0, DtCaps* p1, DtCaps* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtCaps* bff(DtCaps* p0, DtCaps* p1, DtCaps* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtCaps* bfg(DtCaps* p0, DtCaps* p1);

    /// <summary>
    /// MarshalAs U1 reads the native result as one byte, zero for false and any other value for
    /// true. Without it the marshaller would read a four-byte Win32 BOOL. bfh and bfi also have
    /// overloads taking two DtCaps pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool bfh(DtCaps* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool bfi(DtCaps* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtAtsc3PlpPars* bfj(DtAtsc3PlpPars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* bfk(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtIpPars* bfl(DtIpPars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bfm(DtIpPars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtAtsc3SubframePars* aic(DtAtsc3SubframePars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtAtsc3Pars* zd(DtAtsc3Pars* p0);

    /// <summary>
    /// A five-argument overload of bfn further down adds a bv pointer and three int pointers; both
    /// forms return uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bfn(DtAtsc3Pars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bfo(DtAtsc3Pars* p0, DtAtsc3ParamInfo* p1);

    /// <summary>
    /// bfp and bfu have the same signature, so swapping one for the other still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bfp(DtAtsc3Pars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtMplpOutpChannel* bfq(DtMplpOutpChannel* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bfr(DtMplpOutpChannel* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtIpProfile* bfs(DtIpProfile* p0, DtIpProfile* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtTimeOfDay* bft(DtTimeOfDay* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bew(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtCaps* bfd(DtCaps* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bfn(DtAtsc3Pars* p0, bv* p1, int* p2, int* p3, int* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bfu(DtAtsc3Pars* p0);

    /// <summary>
    /// bfv and bfw share one signature, so swapping them compiles without warning.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bfv(DtAtsc3Pars* p0, bx* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bfw(DtAtsc3Pars* p0, bx* p1);

    /// <summary>
    /// The final void* accepts any pointer type, so the compiler cannot check what is passed there.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bfx(DtModPars* p0, int p1, int p2, int p3, int p4, void* p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtModPars* bfy(DtModPars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bfz(DtModPars* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool bfh(DtCaps* p0, DtCaps* p1);

    /// <summary>
    /// bga returns int, while most Dtapi routines here return uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int bga(DtDevice* p0);

    /// <summary>
    /// C# long is always 64 bits, so the second argument is a 64-bit value on every platform.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgb(DtDevice* p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgc(DtDevice* p0);

    /// <summary>
    /// The two bgd overloads differ only by the DtModPars pointer placed before the trailing int
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgd(DtDevice* p0, int p1, int p2, DtModPars* p3, int* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgd(DtDevice* p0, int p1, int p2, int* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bge(DtDevice* p0, int* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgf(DtDevice* p0, int p1, int* p2, DtHwFuncDesc* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgg(DtHwFuncDesc* p0, int p1, char* p2, int p3);

    /// <summary>
    /// bgh and bgi share one shape: an int, an int pointer, a descriptor pointer, a one-byte bool
    /// and a final int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgh(int p0, int* p1, DtHwFuncDesc* p2, [MarshalAs(UnmanagedType.U1)] bool p3, int p4);

    /// <summary>
    /// Each successful WSAStartup needs one WSACleanup, and the last one releases Winsock for the
    /// process. It returns zero on success and -1 (SOCKET_ERROR) on failure.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int WSACleanup();

    /// <summary>
    /// Returns nonzero when the socket is in the set; after select, a set holds only the sockets
    /// that became ready.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __WSAFDIsSet(uint p0, fd_set* p1);

    /// <summary>
    /// The sockaddr pointer comes with its byte length; the call returns zero on success and -1 on
    /// failure, with the reason from WSAGetLastError.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int bind(uint p0, sockaddr* p1, int p2);

    /// <summary>
    /// Returns the number of complete items read, fewer at end of file or on error; feof or ferror
    /// tells the two apart.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int closesocket(uint p0);

    /// <summary>
    /// Winsock ignores the first argument. The sets are rewritten in place, so they must be rebuilt
    /// before each call. A null timeval blocks without limit and a zeroed one polls. The result is
    /// the ready count, zero on timeout, or -1 on error.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int select(int p0, fd_set* p1, fd_set* p2, fd_set* p3, timeval* p4);

    /// <summary>
    /// Must succeed before any other Winsock call. The version word holds the major number in its
    /// low byte and the minor in its high byte, so version 2.2 is 0x0202. Errors come back as the
    /// return value, not through WSAGetLastError.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WSAStartup(ushort p0, WSAData* p1);

    /// <summary>
    /// Returns the new socket handle; on failure it returns INVALID_SOCKET, all bits set, which is
    /// 0xFFFFFFFF in this 32-bit uint.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint socket(int p0, int p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort ntohs(ushort p0);

    /// <summary>
    /// The origin is 0 for the start, 1 for the current position and 2 for the end; the call
    /// returns zero on success. The int offset limits a single seek to about 2 GiB either way.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fseek(_iobuf* p0, int p1, int p2);

    /// <summary>
    /// Returns the bytes received, zero when the peer has closed in order, or -1 on error. On a
    /// non-blocking socket with no data, WSAGetLastError then reports WSAEWOULDBLOCK.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int recv(uint p0, sbyte* p1, int p2, int p3);

    /// <summary>
    /// Converts host order to big-endian network order; on little-endian x86, 0x11223344 becomes
    /// 0x44332211.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint htonl(uint p0);

    /// <summary>
    /// On little-endian x86 this turns 0x1234 into 0x3412, and ntohs turns it back.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort htons(ushort p0);

    /// <summary>
    /// Applies a command code to the socket, with the uint pointer as both input and output for
    /// that command.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ioctlsocket(uint p0, int p1, uint* p2);

    /// <summary>
    /// The option value goes in as a byte pointer plus its length, so an int option is passed as
    /// its address cast to sbyte* with length 4.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int setsockopt(uint p0, int p1, int p2, sbyte* p3, int p4);

    /// <summary>
    /// The value is per thread and is overwritten by the next Winsock call, so it must be read
    /// right after the failing call.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int WSAGetLastError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool bfi(DtCaps* p0, DtCaps* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgi(int p0, int* p1, DtDeviceDesc* p2, [MarshalAs(UnmanagedType.U1)] bool p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bgj(LicenseSet* p0);

    /// <summary>
    /// The overloads of bgk are chosen at compile time by the second pointer's type, DtDongle or
    /// DtDevice.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgk(LicenseSet* p0, DtDongle* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgk(LicenseSet* p0, DtDevice* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool bgl(nb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgm(DtDongle* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint bgn(DtDongle* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DtDongle* bgo(DtDongle* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bgp(DtDongle* p0);

    /// <summary>
    /// Sets the default text or binary mode for files opened without an explicit t or b; it returns
    /// zero or an errno value.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _set_fmode(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_file_mode();

    /// <summary>
    /// Returns the wide environment captured at startup as an array of string pointers ending in a
    /// null entry.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char** _get_initial_wide_environment();

    /// <summary>
    /// With a null argument it returns the handle of the executable. It adds no reference count, so
    /// the handle must not be freed.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// Builds the wide argument vector in the requested mode; it returns zero or an errno value.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _configure_wide_argv(_crt_argv_mode p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_thread_locale_mode();

    /// <summary>
    /// Returns the previous per-thread locale setting, or -1 when the argument is invalid.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _configthreadlocale(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_new_mode();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _set_app_type(_crt_app_type p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_commit_mode();

    /// <summary>
    /// Returns the address of the runtime's global commit-mode flag; a write through it affects
    /// only streams opened afterwards.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* __p__commode();

    /// <summary>
    /// Given an exception code and its pointers, it returns the filter disposition for an
    /// executable's top-level handler.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _seh_filter_exe(uint p0, _EXCEPTION_POINTERS* p1);

    /// <summary>
    /// Mode 1 makes malloc call the new handler when allocation fails; it returns the previous
    /// mode.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _set_new_mode(int p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// __current_exception and __current_exception_context return per-thread slots for the
    /// exception being handled and its context.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    /// <summary>
    /// terminate and abort end the process and do not return to the caller.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs the registered exit handlers and flushes streams, but leaves the process running.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    /// <summary>
    /// Sets the process stack-protection cookie. It must run before any function that checks the
    /// cookie is entered; otherwise that function sees a different value on return than on entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();
}

/*
 * Holds the outcome of an encode run as a status and an ANSI string message, laid out sequentially
 * so native code can fill it in.
 */
using System.Runtime.InteropServices;
using Atsc3Config;

#pragma warning disable 0169
#pragma warning disable 0067
#pragma warning disable 0414
#pragma warning disable 0168
#pragma warning disable 0649

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct Atsc3EncodeResult
{
    public enum EncodeStatus
    {
        Ok,
        Info,
        Error
    };

    public EncodeStatus Status;

    [MarshalAs(UnmanagedType.LPStr)]
    public string Message;
};

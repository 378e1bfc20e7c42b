/*
 * Builds small classic pcap captures byte by byte in temp files and checks the capture reader and
 * the pcap PLP source against them. NewFile writes the global header with a chosen link type and
 * lets a callback append records, each made by WriteUdp as a minimal IPv4/UDP packet with a
 * zero-filled payload. The files are deleted on dispose. The tests cover the multicast flows found
 * for the LMT, leaving out LLS and applying an IP filter, and the capture's bitrate, start time
 * and link type. A big-endian capture is also read to its end and started again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Atsc3Config;
using Atsc3Utils;
using Xunit;

namespace Atsc3Xpress.Tests
{
    public class PcapFileTests : IDisposable
    {
        readonly List<string> m_Files = new List<string>();

        public void Dispose()
        {
            m_Files.ForEach(File.Delete);
        }

        // A record: time, then an Ethernet frame (or the bare IPv4 packet) carrying UDP.
        static void WriteUdp(BinaryWriter w, uint seconds, uint micros, bool ethernet, byte[] src, int srcPort, byte[] dst, int dstPort, int payload)
        {
            // The IP packet is a 20-byte header, an 8-byte UDP header and the payload, so a
            // payload of 1000 gives 1028. Ethernet adds 14 for a 1042-byte frame.
            int ipLength = 20 + 8 + payload;
            byte[] frame = new byte[(ethernet ? 14 : 0) + ipLength];
            int ip = 0;
            if (ethernet)
            {
                // Bytes 12 and 13 become the EtherType 0x0800, IPv4, and the IP header then starts
                // at offset 14.
                frame[12] = 0x08;
                ip = 14;
            }
            // 0x45 is IPv4 with a 5-word (20-byte) header. Bytes 2-3 hold the total length
            // big-endian, byte 8 the TTL and byte 9 protocol 17 (UDP); bytes 12-15 and 16-19 hold
            // the addresses and bytes 20-23 the UDP ports.
            frame[ip] = 0x45;
            frame[ip + 2] = (byte)(ipLength >> 8);
            frame[ip + 3] = (byte)ipLength;
            frame[ip + 8] = 64;
            frame[ip + 9] = 17;
            Array.Copy(src, 0, frame, ip + 12, 4);
            Array.Copy(dst, 0, frame, ip + 16, 4);
            frame[ip + 20] = (byte)(srcPort >> 8);
            frame[ip + 21] = (byte)srcPort;
            frame[ip + 22] = (byte)(dstPort >> 8);
            frame[ip + 23] = (byte)dstPort;
            // Record header: seconds, microseconds, then the captured and original lengths, both
            // the whole frame since nothing is cut.
            w.Write(seconds);
            w.Write(micros);
            w.Write(frame.Length);
            w.Write(frame.Length);
            w.Write(frame);
        }

        string NewFile(uint linkType, Action<BinaryWriter> records)
        {
            string file = Path.GetTempFileName();
            m_Files.Add(file);
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // Classic pcap global header in BinaryWriter's little-endian order: magic, version
                // 2.4, zone and accuracy 0, snap length 65535, then the link type.
                w.Write(0xa1b2c3d4);
                w.Write((ushort)2);
                w.Write((ushort)4);
                w.Write(0);
                w.Write(0);
                w.Write(65535);
                w.Write(linkType);
                records(w);
            }
            return file;
        }

        static readonly byte[] Src = { 10, 0, 0, 1 };
        static readonly byte[] Group1 = { 239, 1, 1, 1 };
        static readonly byte[] Group2 = { 239, 1, 1, 2 };
        static readonly byte[] Lls = { 224, 0, 23, 60 };

        // 1700000000 s: 2023-11-14 22:13:20 UTC. Four 1028-byte IP packets over 0.5 s.
        string EthernetCapture()
        {
            return NewFile(1, w =>
            {
                WriteUdp(w, 1700000000, 0, true, Src, 4000, Group1, 5000, 1000);
                WriteUdp(w, 1700000000, 100000, true, Src, 4001, Lls, 4937, 1000);
                WriteUdp(w, 1700000000, 250000, true, Src, 4000, Group2, 5002, 1000);
                WriteUdp(w, 1700000000, 500000, true, Src, 4000, Group1, 5000, 1000);
            });
        }

        [Fact]
        public void PcapSourceListsTheMulticastGroupsButNotLls()
        {
            TPlpInPcapFile source = new TPlpInPcapFile();
            source.Filename = EthernetCapture();
            List<TLmtMulticast> multicasts = null;

            source.DetermineLmtPars(ref multicasts);

            Assert.Equal(2, multicasts.Count);
            Assert.True(multicasts[0].m_IpDst.Equals(new TIpAddress(Group1, 5000)));
            Assert.True(multicasts[0].m_IpSrc.Equals(new TIpAddress(Src, 4000)));
            Assert.True(multicasts[1].m_IpDst.Equals(new TIpAddress(Group2, 5002)));

            // The filter keeps only the flows it names.
            source.IpFilter.Add(new TIpAddress(Group2, 5002));
            // Running again with the filter replaces the list with just the named flow.
            source.DetermineLmtPars(ref multicasts);
            Assert.Single(multicasts);
            Assert.Equal(5002, multicasts[0].m_IpDst.Port);
        }

        [Fact]
        public void BitrateStartTimeAndContentOfACapture()
        {
            string file = EthernetCapture();
            using (AtscPcapFileReader reader = new AtscPcapFileReader())
            {
                // Four packets of 1028 IP bytes are 32,896 bits over 0.5 s, which gives 65,792
                // bit/s. The count uses the IP length, not the 1042-byte Ethernet frame.
                Assert.Equal(4 * 1028 * 8 * 2, reader.DetermineBitrate(file));
                Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc), reader.DetermineUtcStartTime(file));
                Assert.False(reader.IsAlpPcapFile(file));
                // A capture with link type 289 counts as ALP even with no records, and the
                // Ethernet capture does not.
                Assert.True(reader.IsAlpPcapFile(NewFile(289, w => { })));
            }
        }

        [Fact]
        public void ReadPacketStartsAgainAtTheEndOfTheFile()
        {
            // Raw IPv4 link type, big-endian magic as written by another machine.
            string file = NewFile(101, w => WriteUdp(w, 5, 0, false, Src, 1, Group1, 2, 10));
            // Reverses the magic, the link type and the four record-header fields so that the file
            // reads as written big-endian.
            byte[] bytes = File.ReadAllBytes(file);
            Array.Reverse(bytes, 0, 4);
            Array.Reverse(bytes, 20, 4);
            for (int field = 24; field < 40; field += 4)
                Array.Reverse(bytes, field, 4);
            File.WriteAllBytes(file, bytes);

            using (AtscPcapFileReader reader = new AtscPcapFileReader())
            {
                List<MulticastPars> flows = null;
                // The single record gives one flow, to port 2.
                reader.RetrieveLmtConfig(file, ref flows);
                Assert.Single(flows);
                Assert.Equal(2, flows[0].m_DstPort);

                PcapPacket packet = new PcapPacket();
                // After RetrieveLmtConfig has read through the one record, ReadPacket starts again
                // from the first record and flags Restarted. It returns the 38-byte raw IP packet
                // (20 + 8 + 10, with no link header).
                reader.ReadPacket(packet);
                Assert.True(packet.Restarted);
                Assert.Equal(38, packet.Data.Length);
                // A capture with no records makes RetrieveLmtConfig throw ApplicationException.
                Assert.Throws<ApplicationException>(() => reader.RetrieveLmtConfig(NewFile(101, w => { }), ref flows));
            }
        }
    }
}

/*
 * Runs a single SNTP request and decodes the reply. Connect builds a 48-byte request in the shared
 * Data buffer, sends it, records the arrival time and copies the reply over Data. Every property
 * decodes straight from Data, so its value means something only after Connect succeeds. Fields are
 * big-endian: 16.16 fixed point for root delay and dispersion, and 32.32 seconds since 1900 for
 * timestamps.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SNTP
{
	/// <summary>
	/// SNTP client (RFC 4330): asks a time server on UDP port 123, works out the local clock's
	/// offset and the round-trip delay, and can set the system clock to the corrected time.
	/// </summary>
	public class NTPClient
	{
		const int Port = 123;
		const int PacketLength = 48;
		static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		string TimeServer;
		byte[] Data = new byte[PacketLength];
		DateTime DestinationTimestamp;

		public NTPClient(string host)
		{
			TimeServer = host;
		}

		public _LeapIndicator LeapIndicator
		{
			get { return (_LeapIndicator)(Data[0] >> 6); }
		}

		public int VersionNumber
		{
			get { return (Data[0] & 0x38) >> 3; }
		}

		public _Mode Mode
		{
			get
			{
				int mode = Data[0] & 0x7;
				// Low three bits. Wire modes 1 to 5 map to enum value mode - 1, so server mode 4
				// gives 3. Modes 0, 6 and 7 give Unknown.
				return mode >= 1 && mode <= 5 ? (_Mode)(mode - 1) : _Mode.Unknown;
			}
		}

		public _Stratum Stratum
		{
			get
			{
				byte s = Data[1];
				if (s == 0) return _Stratum.Unspecified;
				if (s == 1) return _Stratum.PrimaryReference;
				if (s <= 15) return _Stratum.SecondaryReference;
				return _Stratum.Reserved;
			}
		}

		/// <summary>Seconds, a power of two.</summary>
		public double PollInterval
		{
			// The byte is a signed base-2 exponent: a raw 6 gives 64 s, and a raw 250, read as -6,
			// gives 1/64 s.
			get { return Math.Pow(2, (sbyte)Data[2]); }
		}

		/// <summary>Seconds, a power of two.</summary>
		public double Precision
		{
			get { return Math.Pow(2, (sbyte)Data[3]); }
		}

		/// <summary>Milliseconds, from 16.16 fixed point.</summary>
		public double RootDelay
		{
			// Example: bytes 00 01 80 00 are 1.5 s and come out as 1500.
			get { return Fixed(4); }
		}

		public double RootDispersion
		{
			get { return Fixed(8); }
		}

		public string ReferenceID
		{
			get
			{
				// Stratum 0 or 1 carries a four-character ASCII code padded with NULs. Higher
				// strata carry four address bytes, shown as IPv4.
				if (Data[1] <= 1)
					return Encoding.ASCII.GetString(Data, 12, 4).TrimEnd('\0');
				return new IPAddress(new byte[] { Data[12], Data[13], Data[14], Data[15] }).ToString();
			}
		}

		public DateTime ReferenceTimestamp { get { return Timestamp(16); } }
		public DateTime OriginateTimestamp { get { return Timestamp(24); } }
		public DateTime ReceiveTimestamp { get { return Timestamp(32); } }
		public DateTime TransmitTimestamp { get { return Timestamp(40); } }

		/// <summary>Round-trip delay in milliseconds: (T4 - T1) - (T3 - T2).</summary>
		public double RoundTripDelay
		{
			// T1 is the originate field, which the server copies from the transmit time Connect
			// sent. With T1 = 0, T2 = 60, T3 = 70 and T4 = 50 ms: (50 - 0) - (70 - 60) = 40.
			get { return ((DestinationTimestamp - OriginateTimestamp) - (TransmitTimestamp - ReceiveTimestamp)).TotalMilliseconds; }
		}

		/// <summary>Local clock offset in milliseconds: ((T2 - T1) + (T3 - T4)) / 2.</summary>
		public double LocalClockOffset
		{
			// Same example: ((60 - 0) + (70 - 50)) / 2 = 40, so the local clock runs 40 ms behind
			// the server.
			get { return ((ReceiveTimestamp - OriginateTimestamp) + (TransmitTimestamp - DestinationTimestamp)).TotalMilliseconds / 2; }
		}

		/// <summary>
		/// Sends a client request and reads the reply; an unreachable or silent server throws.
		/// </summary>
		public void Connect(bool UpdateSystemTime)
		{
			IPAddress address = Dns.GetHostAddresses(TimeServer)[0];
			using (UdpClient client = new UdpClient(address.AddressFamily))
			{
				// Without a timeout, Receive would block forever on a silent server; with it,
				// Receive throws instead.
				client.Client.ReceiveTimeout = 5000;
				client.Connect(new IPEndPoint(address, Port));
				Array.Clear(Data, 0, PacketLength);
				Data[0] = 0x1B;     // leap indicator 0, version 3, mode client
				// T1 goes in the transmit field, and the server echoes it back as the originate
				// timestamp.
				SetTimestamp(40, DateTime.UtcNow);
				client.Send(Data, PacketLength);
				IPEndPoint remote = null;
				byte[] reply = client.Receive(ref remote);
				// Read right after Receive returns, so T4 includes as little local processing as
				// possible.
				DestinationTimestamp = DateTime.UtcNow;
				// Only a full-length reply in server mode 4 is accepted. Anything else throws
				// before Data is overwritten.
				if (reply.Length < PacketLength || (reply[0] & 0x7) != 4)
					throw new Exception("Invalid reply from the time server " + TimeServer);
				Array.Copy(reply, Data, PacketLength);
			}
			if (UpdateSystemTime)
			{
				DateTime corrected = DateTime.UtcNow.AddMilliseconds(LocalClockOffset);
				if (!TimeUtility.TimeClass.SetSystemTime(corrected))
					throw new Exception("The system time could not be set.");
			}
		}

		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append("Leap Indicator: ").Append(LeapIndicator).Append("\r\n");
			s.Append("Version: ").Append(VersionNumber).Append("\r\n");
			s.Append("Mode: ").Append(Mode).Append("\r\n");
			s.Append("Stratum: ").Append(Stratum).Append("\r\n");
			s.Append("Poll Interval: ").Append(PollInterval).Append(" s\r\n");
			s.Append("Precision: ").Append(Precision).Append(" s\r\n");
			s.Append("Root Delay: ").Append(RootDelay).Append(" ms\r\n");
			s.Append("Root Dispersion: ").Append(RootDispersion).Append(" ms\r\n");
			s.Append("Reference ID: ").Append(ReferenceID).Append("\r\n");
			s.Append("Reference Timestamp: ").Append(ReferenceTimestamp.ToString("u")).Append("\r\n");
			s.Append("Originate Timestamp: ").Append(OriginateTimestamp.ToString("u")).Append("\r\n");
			s.Append("Receive Timestamp: ").Append(ReceiveTimestamp.ToString("u")).Append("\r\n");
			s.Append("Transmit Timestamp: ").Append(TransmitTimestamp.ToString("u")).Append("\r\n");
			s.Append("Local Clock Offset: ").Append(LocalClockOffset).Append(" ms\r\n");
			s.Append("Round Trip Delay: ").Append(RoundTripDelay).Append(" ms\r\n");
			return s.ToString();
		}

		double Fixed(int offset)
		{
			long value = (Data[offset] << 24) | (Data[offset + 1] << 16) | (Data[offset + 2] << 8) | Data[offset + 3];
			return 1000.0 * value / 0x10000;
		}

		DateTime Timestamp(int offset)
		{
			ulong seconds = 0, fraction = 0;
			for (int i = 0; i < 4; i++)
			{
				seconds = (seconds << 8) | Data[offset + i];
				fraction = (fraction << 8) | Data[offset + 4 + i];
			}
			// The fraction counts 2^-32 s. Scaling by ticks per second and shifting right 32 gives
			// 100 ns ticks: 0x80000000 becomes 5,000,000, half a second.
			return Epoch.AddTicks((long)seconds * TimeSpan.TicksPerSecond + ((long)fraction * TimeSpan.TicksPerSecond >> 32));
		}

		void SetTimestamp(int offset, DateTime time)
		{
			long ticks = (time - Epoch).Ticks;
			ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
			// Inverse of Timestamp: sub-second ticks become 2^-32 units, so 2,500,000 ticks (0.25
			// s) give 0x40000000.
			ulong fraction = ((ulong)(ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond;
			for (int i = 3; i >= 0; i--)
			{
				Data[offset + i] = (byte)seconds;
				Data[offset + 4 + i] = (byte)fraction;
				seconds >>= 8;
				fraction >>= 8;
			}
		}
	}
}

/*
 * These tests run VisaDiscovery against simulated instruments set by TestSupport.UseInstruments,
 * using strings of the form the tests show: a resource name, then optional "|" fields holding an
 * *IDN? reply and VXI attributes, with "#" lines carrying no instrument. They cover detection
 * through DetectInstruments with its Progress events and Cancel, identification of one or many
 * resources, address checks through VisaResourceName.IsValid, and the name/value details built by
 * GetInstrResourceDetails.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xunit;

namespace Agilent.TMFramework.InstrumentIO.Configuration.Tests
{
	public class VisaDiscoveryTests
	{
		[Fact]
		public void DetectsOneInstrumentOfEachKind()
		{
			TestSupport.UseInstruments(
				"# one of each interface kind",
				"USB0::0x0957::0x0607::MY47000419::0::INSTR|Agilent Technologies,34410A,MY47000419,2.35",
				"TCPIP0::localhost::inst0::INSTR|Agilent Technologies,33522A,MY50001234,2.03",
				"GPIB0::22::INSTR|HEWLETT-PACKARD,34401A,0,11-5-2",
				"VXI0::24::INSTR||manf=4095 model=272",
				"GPIB-VXI0::8::INSTR||manf=4086 model=226",
				"ASRL1::INSTR");
			List<ProgressUpdateEventArgs> progress = new List<ProgressUpdateEventArgs>();
			InstrResource[] found;
			using (VisaDiscovery discovery = new VisaDiscovery())
			{
				discovery.Progress += (sender, e) => progress.Add(e);
				found = discovery.DetectInstruments("?*");
			}

			Assert.Equal(new[] { "ASRL1::INSTR", "GPIB-VXI0::8::INSTR", "GPIB0::22::INSTR", "TCPIP0::localhost::inst0::INSTR",
				"USB0::0x0957::0x0607::MY47000419::0::INSTR", "VXI0::24::INSTR" }, found.Select(r => r.ResourceName));
			Assert.IsType<AsrlInstrResource>(found[0]);
			GpibVxiInstrResource gpibVxi = Assert.IsType<GpibVxiInstrResource>(found[1]);
			// The manufacturer and model names come from the numeric manf and model fields,
			// because these VXI entries have no *IDN? reply.
			Assert.Equal(8, gpibVxi.LogicalAddress);
			Assert.Equal("National Instruments", gpibVxi.ManufacturerName);
			Assert.Equal("VXI-MXI-2", gpibVxi.ModelName);
			GpibInstrResource gpib = Assert.IsType<GpibInstrResource>(found[2]);
			Assert.Equal(22, gpib.PrimaryAddress);
			// A GPIB address with no secondary part gives -1.
			Assert.Equal(-1, gpib.SecondaryAddress);
			Assert.Equal(VisaInterfaceType.Gpib, gpib.InterfaceType);
			TcpipInstrResource tcpip = Assert.IsType<TcpipInstrResource>(found[3]);
			Assert.Equal("localhost", tcpip.HostName);
			Assert.Equal("inst0", tcpip.DeviceName);
			UsbInstrResource usb = Assert.IsType<UsbInstrResource>(found[4]);
			// The USB manufacturer and model fields are parsed as hexadecimal.
			Assert.Equal(0x0957, usb.ManufacturerID);
			Assert.Equal(0x0607, usb.ModelCode);
			Assert.Equal("MY47000419", usb.UsbSerialNumber);
			VxiInstrResource vxi = Assert.IsType<VxiInstrResource>(found[5]);
			Assert.Equal(24, vxi.LogicalAddress);
			Assert.Equal("Hewlett-Packard", vxi.ManufacturerName);
			Assert.Equal("E1406A", vxi.ModelName);
			Assert.Equal("Command Module", vxi.ModelDescription);

			// Progress starts at 5, ends at 100 and never goes down, which the ordered comparison
			// checks.
			Assert.Equal(5, progress.First().PercentComplete);
			Assert.Equal(100, progress.Last().PercentComplete);
			Assert.Equal(progress.Select(p => p.PercentComplete).OrderBy(p => p), progress.Select(p => p.PercentComplete));
		}

		[Fact]
		public void ACancelDuringTheSearchStopsDetectionShortOf100()
		{
			TestSupport.UseInstruments("GPIB0::22::INSTR", "ASRL1::INSTR", "VXI0::24::INSTR");
			List<int> progress = new List<int>();
			using (VisaDiscovery discovery = new VisaDiscovery())
			{
				discovery.Progress += (sender, e) =>
				{
					progress.Add(e.PercentComplete);
					// The cancel is called from inside the second Progress handler. Detection then
					// returns an empty array rather than a partial list, and 100 is never
					// reported.
					if (progress.Count == 2)
						discovery.Cancel();
				};

				Assert.Empty(discovery.DetectInstruments("?*"));
			}
			Assert.DoesNotContain(100, progress);
		}

		[Fact]
		public void AnAddressIsValidWhenVisaCanParseIt()
		{
			// UseInstruments runs even with no instruments, because IsValid parses through the
			// simulated VISA layer.
			TestSupport.UseInstruments();
			Assert.True(VisaResourceName.IsValid("GPIB0::22::INSTR"));
			Assert.True(VisaResourceName.IsValid("TCPIP0::localhost::inst0::INSTR"));
			Assert.False(VisaResourceName.IsValid("bogus"));
		}

		[Fact]
		public void NoInstrumentsGiveAnEmptyArray()
		{
			// A store holding only a "#" line has no instruments, and the result is an empty array
			// rather than null.
			TestSupport.UseInstruments("# nothing connected");
			using (VisaDiscovery discovery = new VisaDiscovery())
				Assert.Empty(discovery.DetectInstruments("?*"));
		}

		[Fact]
		public void IdentificationGivesEachReplyAndGoesOnPastOneThatDoesNotAnswer()
		{
			TestSupport.UseInstruments(
				"GPIB0::22::INSTR|HEWLETT-PACKARD,34401A,0,11-5-2",
				"ASRL1::INSTR",
				"TCPIP0::localhost::inst0::INSTR|Agilent Technologies,33522A,MY50001234,2.03");
			using (VisaDiscovery discovery = new VisaDiscovery())
			{
				string[] replies = discovery.IdentifyIntruments(new[] { "GPIB0::22::INSTR", "ASRL1::INSTR", "TCPIP0::localhost::inst0::INSTR" });

				// The replies line up with the input. ASRL1 has no reply and gets "", and the
				// resource after it is still queried.
				Assert.Equal(new[] { "HEWLETT-PACKARD,34401A,0,11-5-2", "", "Agilent Technologies,33522A,MY50001234,2.03" }, replies);
			}
		}

		[Fact]
		public void ACancelBetweenInstrumentsStopsIdentification()
		{
			TestSupport.UseInstruments("GPIB0::22::INSTR|HEWLETT-PACKARD,34401A,0,11-5-2", "GPIB0::23::INSTR|HEWLETT-PACKARD,34401A,0,11-5-2");
			using (VisaDiscovery discovery = new VisaDiscovery())
			{
				int events = 0;
				discovery.Progress += (sender, e) =>
				{
					// Cancelling on the second event leaves the first reply in place and gives ""
					// for the rest, so the array still has one entry per input.
					if (++events == 2)
						discovery.Cancel();
				};

				Assert.Equal(new[] { "HEWLETT-PACKARD,34401A,0,11-5-2", "" }, discovery.IdentifyIntruments(new[] { "GPIB0::22::INSTR", "GPIB0::23::INSTR" }));
			}
		}

		[Fact]
		public void AVisaErrorEndsIdentificationWithEmptyReplies()
		{
			TestSupport.UseInstruments("GPIB0::22::INSTR|HEWLETT-PACKARD,34401A,0,11-5-2");
			using (VisaDiscovery discovery = new VisaDiscovery())
				Assert.Equal(new[] { "", "" }, discovery.IdentifyIntruments(new[] { "GPIB0::5::INSTR", "GPIB0::22::INSTR" }));
		}

		[Fact]
		public void DetailsDescribeGpibTcpipAndVxiInstruments()
		{
			TestSupport.UseInstruments(
				"GPIB0::22::INSTR|HEWLETT-PACKARD,34401A,0,11-5-2",
				"TCPIP0::localhost::inst0::INSTR",
				"VXI0::24::INSTR||manf=4095 model=272");
			NameValueCollection gpib, tcpip, vxi;
			using (VisaDiscovery discovery = new VisaDiscovery())
			{
				InstrResource[] found = discovery.DetectInstruments("?*");
				// Only the GPIB resource is identified. The TCPIP and VXI resources keep an empty
				// *IDN? response, and sorting puts found[0..2] in GPIB, TCPIP, VXI order.
				found[0].IdnResponse = discovery.IdentifyInstrument(found[0].ResourceName);
				gpib = VisaDiscovery.GetInstrResourceDetails(found[0]);
				tcpip = VisaDiscovery.GetInstrResourceDetails(found[1]);
				vxi = VisaDiscovery.GetInstrResourceDetails(found[2]);
			}

			Assert.Equal(new[] { "*IDN? response", "Resource", "Primary address", "Secondary address" }, gpib.AllKeys);
			// A secondary address of -1 is shown as "None".
			Assert.Equal(new[] { "HEWLETT-PACKARD,34401A,0,11-5-2", "GPIB0::22::INSTR", "22", "None" }, Values(gpib));
			Assert.Equal(new[] { "*IDN? response", "Resource", "Host name", "IP address", "LAN device name", "Interface protocol",
				"Remote interface type" }, tcpip.AllKeys);
			// With no IP address simulated, the IP address shows the host name, and the protocol
			// and remote type fall back to "Unknown".
			Assert.Equal(new[] { "", "TCPIP0::localhost::inst0::INSTR", "localhost", "localhost", "inst0", "Unknown", "Unknown" }, Values(tcpip));
			Assert.Equal(new[] { "*IDN? response", "Resource", "Logical address", "Slot", "Mainframe logical address", "Device class",
				"Manufacturer", "Model", "Model description" }, vxi.AllKeys);
			Assert.Equal(new[] { "", "VXI0::24::INSTR", "24", "Unknown", "Unknown", "Unknown", "Hewlett-Packard", "E1406A", "Command Module" },
				Values(vxi));
		}

		/// <summary>
		/// This lists the values in AllKeys order so they can be compared with the expected arrays
		/// position by position.
		/// </summary>
		private static string[] Values(NameValueCollection details)
		{
			return details.AllKeys.Select(key => details[key]).ToArray();
		}
	}
}

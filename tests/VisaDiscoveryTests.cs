using System.Collections.Generic;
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
			Assert.Equal(8, gpibVxi.LogicalAddress);
			Assert.Equal("National Instruments", gpibVxi.ManufacturerName);
			Assert.Equal("VXI-MXI-2", gpibVxi.ModelName);
			GpibInstrResource gpib = Assert.IsType<GpibInstrResource>(found[2]);
			Assert.Equal(22, gpib.PrimaryAddress);
			Assert.Equal(-1, gpib.SecondaryAddress);
			Assert.Equal(VisaInterfaceType.Gpib, gpib.InterfaceType);
			TcpipInstrResource tcpip = Assert.IsType<TcpipInstrResource>(found[3]);
			Assert.Equal("localhost", tcpip.HostName);
			Assert.Equal("inst0", tcpip.DeviceName);
			UsbInstrResource usb = Assert.IsType<UsbInstrResource>(found[4]);
			Assert.Equal(0x0957, usb.ManufacturerID);
			Assert.Equal(0x0607, usb.ModelCode);
			Assert.Equal("MY47000419", usb.UsbSerialNumber);
			VxiInstrResource vxi = Assert.IsType<VxiInstrResource>(found[5]);
			Assert.Equal(24, vxi.LogicalAddress);
			Assert.Equal("Hewlett-Packard", vxi.ManufacturerName);
			Assert.Equal("E1406A", vxi.ModelName);
			Assert.Equal("Command Module", vxi.ModelDescription);

			Assert.Equal(5, progress.First().PercentComplete);
			Assert.Equal(100, progress.Last().PercentComplete);
			Assert.Equal(progress.Select(p => p.PercentComplete).OrderBy(p => p), progress.Select(p => p.PercentComplete));
		}
	}
}

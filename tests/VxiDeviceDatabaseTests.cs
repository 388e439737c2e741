/*
 * Checks the device database's lookups of makers and models, by maker id and by maker name.
 * Results come in a fixed order: model ids ascend and match model names by index, and maker ids
 * come unsorted. Unknown ids or names give null info objects, empty strings and empty arrays, and
 * do not throw.
 */
using Xunit;

namespace Agilent.TMFramework.InstrumentIO.Configuration.Tests
{
	public class VxiDeviceDatabaseTests
	{
		[Fact]
		public void KnownMakerAndModelGiveTheFilesData()
		{
			Assert.Equal("Hewlett-Packard", VxiDeviceDatabase.GetManufacturerName(4095));
			Assert.Equal("HP", VxiDeviceDatabase.GetManufacturerAbbr(4095));
			Assert.Equal("NI", VxiDeviceDatabase.GetManufacturerAbbr("National Instruments"));
			// These ids pair by index with the names below, so 518 is the E1410A that is looked up
			// later.
			Assert.Equal(new[] { 272, 518, 520 }, VxiDeviceDatabase.GetModelIds(4095));
			Assert.Equal(new[] { "E1406A", "E1410A", "E1411B" }, VxiDeviceDatabase.GetModelNames(4095));
			// The maker order is not numeric, so sorting the ids or names would break this check
			// and the next one.
			Assert.Equal(new[] { 4095, 4086, 4093 }, VxiDeviceDatabase.GetManufacturerIds());
			Assert.Equal(new[] { "Hewlett-Packard", "National Instruments", "Tektronix" }, VxiDeviceDatabase.GetManufacturerNames());

			VxiManufacturerInfo maker = VxiDeviceDatabase.GetManufacturerInfo(4086);
			Assert.Equal("National Instruments", maker.Name);
			Assert.Equal(2, maker.VxiDevices.Count);

			VxiDeviceInfo device = VxiDeviceDatabase.GetVxiDeviceInfo(4095, 518);
			Assert.Equal("E1410A", device.Name);
			Assert.Equal("6.5 Digit Multimeter", device.Description);
			Assert.Equal("Hewlett-Packard", device.ManufacturerName);
		}

		[Fact]
		public void UnknownMakerOrModelGivesEmptyAnswers()
		{
			// A known maker with an unknown model gives null, and so does an unknown maker with a
			// model id that exists under another maker.
			Assert.Null(VxiDeviceDatabase.GetVxiDeviceInfo(4095, 1));
			Assert.Null(VxiDeviceDatabase.GetVxiDeviceInfo(1, 272));
			Assert.Null(VxiDeviceDatabase.GetManufacturerInfo(1));
			Assert.Equal(string.Empty, VxiDeviceDatabase.GetManufacturerName(1));
			Assert.Equal(string.Empty, VxiDeviceDatabase.GetManufacturerAbbr(1));
			Assert.Equal(string.Empty, VxiDeviceDatabase.GetManufacturerAbbr("Nobody"));
			Assert.Empty(VxiDeviceDatabase.GetModelIds(1));
			Assert.Empty(VxiDeviceDatabase.GetModelNames(1));
		}
	}
}

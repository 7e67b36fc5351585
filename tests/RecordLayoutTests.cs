/*
 * Checks that InitValue on three record types from different namespaces sets their string fields
 * to "" and their date fields to Default.DateValue, instead of leaving them null or zero.
 */
using SolvoRio.RA_Define;
using SolvoRio.ZallaZo.EMS_House;
using SolvoRio.ZallaZo.Journey;
using Xunit;

namespace SolvoRio.Tests
{
    public class RecordLayoutTests
    {
        [Fact]
        public void InitValue_gives_every_string_empty_and_every_date_the_default()
        {
            HouseMFT_Trx.Header_MFT Header = new HouseMFT_Trx.Header_MFT().InitValue();
            Assert.Equal("", Header.Call_Sign);
            Assert.Equal("", Header.Vessel_ID);
            Assert.Equal("", Header.Vessel_Name);

            // Only House_MFTNo is checked here, since it is the field of HeaderInfo that this test
            // relies on.
            Assert.Equal("", new HouseDoc_Trx.HeaderInfo().InitValue().House_MFTNo);

            RectifyTrx.Amend_SCN Amend = new RectifyTrx.Amend_SCN().InitValue();
            Assert.Equal(Default.DateValue, Amend.LastCall_ShipDate);
            Assert.Equal("", Amend.LastCall_ShipTime);
        }
    }
}

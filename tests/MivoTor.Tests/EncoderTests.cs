/*
 * Checks that EncoderFactory turns an e-label of eight comma-separated fields into the matching
 * encoder, returns null for labels it can't use, and falls back on field values out of range. It
 * also checks that the encoder kinds differ in zero types, image names, commands and resolution
 * data.
 */
using Encoder;
using Xunit;

namespace MivoTor.Tests
{
    public class EncoderTests
    {
        /// <summary>
        /// Each row gives a label and the expected type, name, maximum resolution and resolution B.
        /// An ITD4P label is expected to give an EncoderITD2P, and in the ITD2P.2 and EIL580P rows
        /// resolution B is expected to equal the third field rather than the fourth.
        /// </summary>
        [Theory]
        [InlineData("ITD2P~15~,V2.10,1024,512,20190312,2,0,0", typeof(EncoderITD2P), "ITD2P", 8192, "512")]
        [InlineData("ITD2P.2,V1.00,2048,9999,20200101,0,1,1", typeof(EncoderITD2P2), "ITD2P.2", 65536, "2048")]
        [InlineData("HS35P,V3.00,2048,1024,20200101,4,1,1", typeof(EncoderHS35P), "HS35P", 8192, "1024")]
        [InlineData("EIL580P,V1.00,5000,1,20200101,1,1,1", typeof(EncoderEIL580), "EIL580P", 65536, "5000")]
        [InlineData("ITD4P,V1.00,100,100,20200101,1,1,1", typeof(EncoderITD2P), "ITD4P", 4096, "100")]
        public void FactoryBuildsTheEncoderOfTheLabel(string label, System.Type type, string name, int maxResolution, string resolutionB)
        {
            IEncoder encoder = EncoderFactory.Instance.getEncoder(label);

            Assert.IsType(type, encoder);
            Assert.Equal(name, encoder.DeviceName);
            Assert.Equal(maxResolution, encoder.MaxResolution);
            Assert.Equal(resolutionB, encoder.StrResolutionB);
        }

        /// <summary>
        /// An empty text, an unknown device name and a label of only seven fields all make
        /// getEncoder return null.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("XYZ,V1,1,1,1,1,1,1")]
        [InlineData("ITD2P,V1,1024,1024,1,1,1")]
        public void FactoryRefusesEmptyUnknownAndShortLabels(string label)
        {
            Assert.Null(EncoderFactory.Instance.getEncoder(label));
        }

        [Fact]
        public void LabelValuesOutOfRangeFallBack()
        {
            // The last three fields are "x", 7 and -3. None of them is taken, and the expected
            // values are zero type 1, TTL and CW.
            IEncoder encoder = EncoderFactory.Instance.getEncoder("HS35P,V3,1,1,1,x,7,-3");

            Assert.Equal(1, encoder.ZeroType);
            Assert.Equal(OutDriver.TTL, encoder.OutDriver);
            Assert.Equal(RotationDir.CW, encoder.RotationDir);
            Assert.Equal("90° A&B low", encoder.StrZeroType);
        }

        [Fact]
        public void EncodersDifferInZeroTypesPicturesAndCommands()
        {
            IEncoder itd = new EncoderITD2P();
            IEncoder eil = new EncoderEIL580();

            Assert.Equal(5, itd.getZeroTypes().Count);
            Assert.Equal(2, eil.getZeroTypes().Count);
            Assert.Equal("180° A high_ug.png", itd.getZeroTypeImageName(2, false));
            Assert.Equal("90° A&B high.png", eil.getZeroTypeImageName(7, false));
            Assert.Equal((byte)'p', itd.ZeroTypeCommand);
            Assert.Equal((byte)'r', eil.ZeroTypeCommand);
            // ITD2P sends both resolutions as four digits back to back: 4096, then 1024.
            Assert.Equal("40961024", System.Text.Encoding.ASCII.GetString(itd.getResolutionData(4096, 1024)));
            // fixed five-digit fields up to the maximum
            Assert.Equal("1000001024", System.Text.Encoding.ASCII.GetString(new EncoderITD2P2().getResolutionData(10000, 1024)));
        }
    }
}

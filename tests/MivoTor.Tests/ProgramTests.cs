using System.Windows.Forms;
using Xunit;

namespace MivoTor.Tests
{
    [Collection("Program")]
    public class ProgramTests
    {
        private readonly ProgramFixture m_program;

        public ProgramTests(ProgramFixture program)
        {
            m_program = program;
        }

        [Fact]
        public void StartShowsTheConnectedEncoder()
        {
            Assert.Equal("ITD2P", m_program.Get<TextBox>("m_tbDeviceName").Text);
            Assert.Equal("1024 ppr", m_program.Get<TextBox>("m_tbResolutionA").Text);
            Assert.Equal("TTL", m_program.Get<TextBox>("m_tbOutDriver").Text);
            Assert.Equal("90° A&B high", m_program.Get<TextBox>("m_tbZeroType").Text);
            Assert.NotNull(m_program.Get<PictureBox>("m_pbPulseMust").Image);
            Assert.Equal("Device Name:", m_program.Get<Label>("lblDeviceName").Text);
        }
    }
}

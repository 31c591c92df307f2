using Encoder;

namespace MivoTor
{
    /// <summary>
    /// The settings asked for in a write, to check the encoder against after it.
    /// </summary>
    public class EncoderSettings
    {
        public OutDriver OutDriver { get; set; }
        public RotationDir RotationDir { get; set; }
        public int ZeroType { get; set; }
        public string ResolutionA { get; set; }
        public string ResolutionB { get; set; }
    }
}

/*
 * Keeps one shaft reading, as impulses and impulses per revolution, and converts it to degrees.
 */
namespace IEPBHandling
{
    /// <summary>
    /// Position of the encoder's shaft in impulses of one revolution.
    /// </summary>
    public class SensorPosition
    {
        private readonly int m_iImpuls;
        private readonly int m_iResolution;

        public SensorPosition(int iImpuls, int iResolution)
        {
            m_iImpuls = iImpuls;
            m_iResolution = iResolution;
        }

        public int getImpuls()
        {
            return m_iImpuls;
        }

        public int getResolution()
        {
            return m_iResolution;
        }

        /// <summary>
        /// 250 impulses of 1000 give 250 * 360.0 / 1000 = 90 degrees; because the division is in
        /// double, a resolution of 0 yields infinity or NaN rather than an exception.
        /// </summary>
        public double getPositionInDegree()
        {
            return m_iImpuls * 360.0 / m_iResolution;
        }
    }
}

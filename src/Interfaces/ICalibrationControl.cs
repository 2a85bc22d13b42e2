/*
 * Declares calibration settings, and also inherits save, load and erase from IFlashCapable and the
 * IXmlCapable contract. Each capability has its own Available flag beside it: DSNU, PRNU, black
 * level offset, auto black level offset, init, reset, load/save and defect pixel correction.
 */
namespace DalraVex.Interfaces
{
    public interface ICalibrationControl : IXmlCapable, IFlashCapable
    {
        bool Available { get; }
        bool DSNUAvailable { get; }
        void SetDSNU(ushort[] coeffs);
        ushort[] GetDSNU();
        bool PRNUAvailable { get; }
        /// <summary>
        /// PRNU coefficients are passed as double arrays, with MinPRNU and MaxPRNU giving the
        /// range. DSNU coefficients above are passed as ushort arrays.
        /// </summary>
        void SetPRNU(double[] coeffs);
        double[] GetPRNU();
        double MaxPRNU { get; }
        double MinPRNU { get; }
        bool BlackLevelOffsetAvailable { get; }
        uint BlackLevelOffset { get; set; }
        uint MaxBlackLevelOffset { get; }
        uint MinBlackLevelOffset { get; }
        bool AutoBlackLevelOffsetAvailable { get; }
        bool AutoBlackLevelOffset { get; set; }
        bool InitAvailable { get; }
        void Init();
        bool ResetAvailable { get; }
        void Reset();
        bool LoadSaveAvailable { get; }
        bool DefectPixelCorrectionAvailable { get; }
        bool DefectPixelCorrectionEnabled { get; set; }
    }
}

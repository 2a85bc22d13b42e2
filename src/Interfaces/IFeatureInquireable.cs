/*
 * Declares per-Feature queries for uint or float limits, presence, unit information and capability
 * flags. The flags cover float, read, write, auto, on/off and one-push, and it also gives the
 * coefficient range of the color correction matrix, so callers can check a feature before using
 * the IFeatureController accessors.
 */
namespace DalraVex.Interfaces
{
    public interface IFeatureInquireable
    {
        /// <summary>
        /// Limits come as uint and float pairs, and GetFeatureFloatCapability reports the float
        /// capability of each feature.
        /// </summary>
        uint GetFeatureMax(Feature feature);
        uint GetFeatureMin(Feature feature);
        float GetFeatureMaxFloat(Feature feature);
        float GetFeatureMinFloat(Feature feature);
        bool GetFeaturePresence(Feature feature);
        bool GetFeatureFloatCapability(Feature feature);
        bool GetFeatureReadCapability(Feature feature);
        bool GetFeatureWriteCapability(Feature feature);
        bool GetFeatureAutoCapability(Feature feature);
        bool GetFeatureOnOffCapability(Feature feature);
        bool GetFeatureOnePushCapability(Feature feature);
        UnitInfo GetFeatureUnitInfo(Feature feature);
        bool ColorCorrectionMatrixAvailable { get; }
        float ColorCorrectionMatrixMaxCoefficient { get; }
        float ColorCorrectionMatrixMinCoefficient { get; }
    }
}

namespace DalraVex
{
    /// <summary>
    /// Line-scan camera: lists and opens the Necta cameras.
    /// </summary>
    public class LinearCamera
        : LiraCamera
    {
        unsafe public LinearCamera()
            : this(CDalraVex.LinearCamera.New())
        {
        }

        unsafe internal LinearCamera(CDalraVex.LinearCamera* pDevice)
            : base((CDalraVex.LiraCamera*)pDevice)
        {
        }
    }
}

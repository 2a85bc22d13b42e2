/*
 * Wraps a newly allocated native NectaCamera, passing its pointer to the LinearCamera base
 * constructor.
 */
namespace DalraVex
{
    using System.Drawing.Imaging;

	public class NectaCamera
		: LinearCamera
	{
		unsafe public NectaCamera()
			: this(CDalraVex.NectaCamera.New())
		{
		}

		unsafe internal NectaCamera(CDalraVex.NectaCamera* pDevice)
			: base((CDalraVex.LinearCamera*)pDevice)
		{
		}
	}
}

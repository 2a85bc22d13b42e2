using System;
using DalraVex;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void FindAndOpenACamera()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            string[] list = camera.GetCameraList();
            Assert.Contains(list, s => s.StartsWith("Lira mono"));
            Assert.Equal(-1, camera.Camera);
            camera.Camera = 0;
            Assert.True(camera.IsOpen());
            Assert.Equal(0, camera.Camera);
            Assert.Throws<EltadorException>(() => camera.Camera = list.Length);
            Assert.False(camera.TryOpen(-1));
        }
    }
}

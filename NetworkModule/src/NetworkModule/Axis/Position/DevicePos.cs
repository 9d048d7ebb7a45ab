/*
 * Declares an empty internal position-device class with only a no-argument constructor.
 */
namespace  NetworkModule.Axis.Position
{
    internal class DevicePOS
    {

        public DevicePOS()
        {
        }



    }
}

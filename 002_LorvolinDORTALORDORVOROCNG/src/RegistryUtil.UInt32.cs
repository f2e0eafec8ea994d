namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class RegistryUtil
    {
        /// <summary>
        /// The application's root key under the hive given to the constructor; read once, then kept.
        /// </summary>
        private string GetAppRootRegistryPath()
        {
            if (appRootRegistryPath == null)
            {
                appRootRegistryPath	= @"SOFTWARE\Lorvolin\DORTALOR\DORVORO";
            }
            return (appRootRegistryPath);
        }

        /// <summary>
        /// Reads a DWORD. A missing value, or one of another type, returns false and leaves value as it was.
        /// </summary>
        public bool GetUInt32(string subKey, string name, ref uint value)
        {
            object o			= GetObject(subKey, name);

            if (!(o is int))
            {
                return (false);
            }
            value				= (uint)(int)o;
            return (true);
        }
    }
}

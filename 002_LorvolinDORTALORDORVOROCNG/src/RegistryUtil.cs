/*
 * Reads and writes values below a fixed base key, at paths formed from GetAppRootRegistryPath and
 * a subkey name. Each call opens its subkey, does one read or write and closes it again. A
 * writable instance creates missing subkeys, while a read-only one only opens them. Failures come
 * back as null or false rather than as exceptions.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    public partial class RegistryUtil
    {
        /// <summary>
        /// The base key passed in; this class opens subkeys beneath it but never closes it.
        /// </summary>
        private RegistryKey registryKey;
        private string appRootRegistryPath;
        private bool writable;

        void SetParam(RegistryKey _regKey, bool _writable)
        {
            registryKey			= _regKey;
            appRootRegistryPath	= null;
            writable			= _writable;
        }

        public RegistryUtil(RegistryKey _regKey, bool _writable)
        {
            SetParam(_regKey, _writable);
        }
        public RegistryUtil(RegistryKey _regKey)
        {
            SetParam(_regKey, false);
        }

        /// <summary>
        /// Returns null on any exception, or on a read-only instance when the subkey is absent,
        /// since OpenSubKey returns null then. The caller must close the key it gets.
        /// </summary>
        private RegistryKey Open(string subKey)
        {
            RegistryKey registryKey	= null;
            string subRegistryPath	= null;

            registryKey				= null;
            try
            {
                subRegistryPath		= GetAppRootRegistryPath() + @"\" + subKey;
                if (writable)
                {
                    registryKey		= this.registryKey.CreateSubKey(subRegistryPath);
                }
                else
                {
                    registryKey		= this.registryKey.OpenSubKey(subRegistryPath);
                }
            }
            catch (Exception)
            {
            }

            return (registryKey);
        }

        /// <summary>
        /// Returns null when the subkey can't be opened, the value is absent or the read throws.
        /// </summary>
        private object GetObject(string subKey, string name)
        {
            RegistryKey	registryKey	= null;
            object o				= null;

            registryKey				= null;
            o						= null;
            try
            {
                registryKey			= Open(subKey);
                if (registryKey == null)
                {
                    return (null);
                }

                o					= registryKey.GetValue(name);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }

            return (o);
        }

        private bool SetObject(string subKey, string name, object value)
        {
            RegistryKey registryKey	= null;
            bool bResult			= false;

            registryKey				= null;
            try
            {
                registryKey			= Open(subKey);
                if (registryKey == null)
                {
                    return (false);
                }

                // On a read-only instance the subkey was opened without write access, so SetValue
                // throws and the result stays false.
                registryKey.SetValue(name, value);
                bResult				= true;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }
            return (bResult);
        }


        public string GetString(string subKey, string name)
        {
            // A value of another registry type, such as a DWORD, gives null, the same as a missing
            // one.
            string str			= GetObject(subKey, name) as string;

            return (str);
        }

        public bool SetString(string subKey, string name, string value)
        {
            bool bResult		= SetObject(subKey, name, value);

            return (bResult);
        }

        public byte[] GetBinary(string subKey, string name)
        {
            Object	o;
            byte[] bytes;

            o					= null;
            o					= GetObject(subKey, name);
            if (o == null)
            {
                return (null);
            }

            // A non-binary value gives null as well.
            bytes				= o as byte[];

            return (bytes);
        }
    }
}

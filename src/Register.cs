/*
 * Ensures that the provider name configured under KSPProviderName appears in the Providers
 * multi-string under the HKLM cryptography KEY_STORAGE key, appending it only when it is missing.
 * Any exception, including lacking administrator rights or a value that is not a string array,
 * shows an error dialog instead of propagating.
 */
using CylaVik.conf;
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace WelleTro
{
    class Register
    {
        #region métodos
        public static void run()
        {
            try
            {
                Boolean insert = false;
                string keyString = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Cryptography\Configuration\Local\Default\00010001\KEY_STORAGE";
                // If the key exists but Providers does not, the empty default makes the copy loop
                // a no-op, so the written array holds only the provider name.
                string[] registerValue = (string[])Registry.GetValue(keyString, "Providers", new string[0]);
                // One extra slot is reserved at the end; with three existing providers the array
                // has length 4, and index 3 is filled only when the name is absent.
                string[] newArray = new string[registerValue.Length + 1];
                Console.WriteLine("len");
                Console.WriteLine(registerValue.Length);
                for (int i = 0; i < registerValue.Length; i++)
                {
                    Console.WriteLine(registerValue[i]);
                    newArray[i] = registerValue[i];
                    if (registerValue[i] == (string)Globals._data_["KSPProviderName"])
                    {
                        insert = true;
                    }
                }
                // The registry is written only when no exact, case-sensitive match was found, so
                // repeated runs never add a duplicate entry.
                if (insert == false)
                {
                    newArray[registerValue.Length] = (string)Globals._data_["KSPProviderName"];
                    Registry.SetValue(keyString, "Providers", newArray);
                }
            }
            catch
            {
                MessageBox.Show("Error creando el registro, intente ejecutando el programa como administrador.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}

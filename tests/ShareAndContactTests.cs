using System;
using System.Linq;
using Microsoft.Win32;
using ShareModule;
using Telranix.WABContact;
using Xunit;

namespace Tests
{
    public class ShareAndContactTests
    {
        [Fact]
        public void EncryptedTextDecryptsWhole()
        {
            foreach (string text in new[] { "a", string.Concat(Enumerable.Range(0, 800).Select(i => "line " + i + " \u00e9\n")) })
            {
                string cipher = Encryption.Encrypt(text);
                Assert.NotEqual(text, cipher);
                Assert.Equal(text, Encryption.Decrypt(cipher));
            }
        }

        [Fact]
        public void AddressBookExistsWhenItsLibraryIsRecorded()
        {
            const string key = @"Software\Microsoft\WAB\DLLPath";
            try
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
                Assert.False(WABContactReader.WABExists);
                using (RegistryKey dllPath = Registry.LocalMachine.CreateSubKey(key))
                    dllPath.SetValue("", "");
                Assert.False(WABContactReader.WABExists);
                using (RegistryKey dllPath = Registry.LocalMachine.CreateSubKey(key))
                    dllPath.SetValue("", @"C:\Program Files\Common Files\System\wab32.dll");
                Assert.True(WABContactReader.WABExists);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
        }
    }
}

/*
 * Tests RegistryManager against the current-user hive. Each test instance gets its own subkey,
 * made unique by a GUID in "N" format (32 hex digits, no dashes), so tests never see each other's
 * values. Dispose removes that whole subtree afterward.
 */
using System;
using GALROTIA.Commons.Registrys;
using Microsoft.Win32;
using Xunit;

namespace GALROTIA.Commons.Tests
{
    public class RegistryManagerTests : IDisposable
    {
        private readonly string strKey = @"Software\GALROTIA.Commons.Tests\" + Guid.NewGuid().ToString("N");
        private readonly RegistryManager manager = new RegistryManager();

        public void Dispose()
        {
            // Passing false suppresses the exception when a test never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(strKey, false);
        }

        [Fact]
        public void SetStoresEachValueUnderItsOwnName()
        {
            manager.SetCURegistryKeyStringValue(strKey, "First", "one");
            manager.SetCURegistryKeyStringValue(strKey, "Second", "two");

            Assert.Equal("one", manager.GetCURegistryKeyValue(strKey, "First"));
            Assert.Equal("two", manager.GetCURegistryKeyValue(strKey, "Second"));
        }

        [Fact]
        public void GetOfMissingValueNameOrKeyReturnsNull()
        {
            // Reading before any set covers the case where the key itself does not exist yet.
            Assert.Null(manager.GetCURegistryKeyValue(strKey, "First"));

            manager.SetCURegistryKeyStringValue(strKey, "First", "one");

            Assert.Null(manager.GetCURegistryKeyValue(strKey, "Missing"));
        }

        [Fact]
        public void DeleteRemovesOnlyThatValue()
        {
            manager.SetCURegistryKeyStringValue(strKey, "First", "one");
            manager.SetCURegistryKeyStringValue(strKey, "Second", "two");

            manager.DeleteCURegistryKeyStringValue(strKey, "First");

            Assert.Null(manager.GetCURegistryKeyValue(strKey, "First"));
            Assert.Equal("two", manager.GetCURegistryKeyValue(strKey, "Second"));
            // A second delete of an already removed name is expected to throw ArgumentException
            // rather than do nothing.
            Assert.Throws<ArgumentException>(() => manager.DeleteCURegistryKeyStringValue(strKey, "First"));
        }
    }
}

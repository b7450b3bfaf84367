/*
 * Checks how ABTestCsUtils picks, saves and reports a device's A/B group. The constructor and
 * Dispose reset the static cached group, and the constructor also fixes the app version and device
 * id, so each test starts with nothing cached. The tests then call SetInstallABConfVersion,
 * ChangeDeviceABConfVersion and GetCurrentABType, and check the results against PlayerPrefs and
 * the platform set on EngineHost.
 */
using UnityEngine;
using Xunit;
using ABType = ABTestCsUtils.ABConfVersionType;

namespace Game.Tests
{
    public class ABTestTests : World
    {
        public ABTestTests()
        {
            // The static group outlives a test, so it is cleared to make GetCurrentABType work
            // from prefs and platform instead of an earlier test's value.
            ABTestCsUtils.sABType = ABType.NoneType;
            EngineHost.SetVersion("2.0.0");
            EngineHost.SetDeviceUniqueIdentifier("0123456789abcdef00002F");
        }

        public override void Dispose()
        {
            // Cleared again so a later test class does not inherit the group this test left
            // behind.
            ABTestCsUtils.sABType = ABType.NoneType;
            base.Dispose();
        }

        [Fact]
        public void GroupIsGivenOnceKeptAcrossStartsAndGivenAsText()
        {
            EngineHost.SetPlatform(RuntimePlatform.Android);
            // Marking the install as new is what lets Android receive AType here.
            ABTestCsUtils.SetInstallABConfVersion();
            Assert.Equal(ABType.AType, ABTestCsUtils.GetCurrentABType());
            ABTestCsUtils.ChangeDeviceABConfVersion(ABType.BType);
            // The text form of BType is "1", so a switched group shows up in this string.
            Assert.Equal("1", ABTestCsUtils.GetABConfVersionEndNumString());

            // A new start: the saved prefs are read from the persistent folder.
            ABTestCsUtils.sABType = ABType.NoneType;
            // Pointing the persistent path at the world's folder makes the prefs be read again,
            // and the earlier switch to BType must survive that.
            EngineHost.SetPersistentDataPath(DataPath);
            Assert.Equal(ABType.BType, ABTestCsUtils.GetCurrentABType());
        }

        [Fact]
        public void OldUserIsPutInGroupAOverASavedGroup()
        {
            // With no SetInstallABConfVersion call the device counts as an old user, so the saved
            // CType is overridden and the pref is rewritten to 0, which is AType's stored value.
            PlayerPrefs.SetInt("DeerParty_ABConfVersion", (int)ABType.CType);
            Assert.True(ABTestCsUtils.IsOldUser());
            Assert.Equal(ABType.AType, ABTestCsUtils.GetCurrentABType());
            Assert.Equal(0, PlayerPrefs.GetInt("DeerParty_ABConfVersion", -1));
        }

        [Fact]
        public void NewUserKeepsASavedGroup()
        {
            // Marking a new install before the pref is written keeps the device a new user, so the
            // saved CType stands.
            ABTestCsUtils.SetInstallABConfVersion();
            PlayerPrefs.SetInt("DeerParty_ABConfVersion", (int)ABType.CType);
            Assert.False(ABTestCsUtils.IsOldUser());
            Assert.Equal(ABType.CType, ABTestCsUtils.GetCurrentABType());
        }

        [Theory]
        [InlineData(RuntimePlatform.IPhonePlayer, ABType.AType)]
        [InlineData(RuntimePlatform.Android, ABType.AType)]
        [InlineData(RuntimePlatform.WindowsEditor, ABType.NoneType)]
        [InlineData(RuntimePlatform.LinuxPlayer, ABType.NoneType)]
        public void NewDeviceIsGroupedByPlatformAndSaved(RuntimePlatform platform, ABType expected)
        {
            EngineHost.SetPlatform(platform);
            ABTestCsUtils.SetInstallABConfVersion();
            Assert.Equal(expected, ABTestCsUtils.GetCurrentABType());
            // The default of -1 makes a missing key fail, so even NoneType must actually be
            // written.
            Assert.Equal((int)expected, PlayerPrefs.GetInt("DeerParty_ABConfVersion", -1));
        }

        [Fact]
        public void ForcingAGroupNeedsADebugBuild()
        {
            // Without a debug build the forced DType is ignored and Android keeps AType; finally
            // restores the flag for the other tests.
            EngineHost.SetDebugBuild(false);
            try
            {
                ABTestCsUtils.SetInstallABConfVersion();
                EngineHost.SetPlatform(RuntimePlatform.Android);
                ABTestCsUtils.ChangeDeviceABConfVersion(ABType.DType);
                Assert.Equal(ABType.AType, ABTestCsUtils.GetCurrentABType());
            }
            finally { EngineHost.SetDebugBuild(true); }
        }
    }
}

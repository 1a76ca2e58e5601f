using notracks.client.BO;
using proxy.notracks.BO.XmlApi;
using Xunit;

namespace notracks.client.Tests
{
    public class LicenseCheckerTests
    {
        [Fact]
        public void StoredLicenceIsRefusedByTheServerAndLoggedMasked()
        {
            // The "lic" value holds email|licence in the form EasyLicense.Load accepts.
            Settings.Write("lic=user@example.org|ABCD1234EFGH\nserver=" + Settings.Server(true));
            var checker = new LicenseCheckerBO();
            checker.Start();

            Assert.True(Settings.WaitFor(() => !checker.Loading, 5000));
            checker.Stop();
            // The refusal carries no days, so DaysRemaining reads 0.
            Assert.Equal(ResponseType.InvalidLicense, checker.Result);
            Assert.Equal(0, checker.DaysRemaining);
            // The log holds only the masked licence: four characters, then eight stars.
            Assert.Contains("ABCD********", Settings.Log());
            Assert.DoesNotContain("ABCD1234EFGH", Settings.Log());
        }

        [Fact]
        public void NoStoredLicenceKeepsLoading()
        {
            Settings.Write("server=" + Settings.Server(true));
            var checker = new LicenseCheckerBO();
            checker.Start();

            // Without a "lic" line, loading fails; the checker logs this and stays Loading, with
            // -1 days and UnknownError.
            Assert.True(Settings.WaitFor(() => Settings.Log().Contains("Failed to load license details"), 5000));
            checker.Stop();
            Assert.True(checker.Loading);
            Assert.Equal(-1, checker.DaysRemaining);
            Assert.Equal(ResponseType.UnknownError, checker.Result);
        }

        [Fact]
        public void ForcedReloadRetriesAfterANetworkError()
        {
            // A free port with nothing listening, so the request fails.
            Settings.Write("lic=user@example.org|ABCD1234EFGH\nserver=" + Settings.Server(false));
            var checker = new LicenseCheckerBO();
            checker.Start();

            Assert.True(Settings.WaitFor(() => Settings.Log().Contains("Error loading license details"), 5000));
            Assert.True(checker.Loading);

            Settings.Write("lic=user@example.org|ABCD1234EFGH\nserver=" + Settings.Server(true));
            checker.ForceReload = true;
            Assert.True(Settings.WaitFor(() => !checker.Loading, 2500));
            checker.Stop();
        }

        [Fact]
        public void AssignedResultIsReadBack()
        {
            var checker = new LicenseCheckerBO {Result = ResponseType.InvalidLicense};

            Assert.Equal(ResponseType.InvalidLicense, checker.Result);
        }
    }
}

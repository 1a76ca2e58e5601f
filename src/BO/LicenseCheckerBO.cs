/*
 * Checks the stored license against a server on a background thread and exposes the latest
 * response through properties guarded by the inherited _lock. OnStartup sets Interval to 1000
 * before base startup, and each OnThreadLoop pass decides whether a check is due. A check loads
 * the license from the config store, calls CheckLicense and swaps the stored response under the
 * lock. Until a response exists, readers get defaults: false, an empty string, UnknownError or -1.
 * Loading stays true until the first successful check.
 */
using System;
using proxy.notracks.BO.XmlApi;

namespace notracks.client.BO
{
    public class LicenseCheckerBO : ThreadBase
    {
        private ServiceResponse _validateResponse;
        private bool _loading = true;
        private DateTime _lastRun = DateTime.MinValue;

        /// <summary>
        /// Set from outside to force a check on the next loop pass; the loop clears it before
        /// checking, so a later request is not lost.
        /// </summary>
        private bool _forceReload;

        public bool ForceReload
        {
            get
            {
                lock (_lock)
                {
                    return _forceReload;
                }
            }
            set
            {
                lock (_lock)
                {
                    _forceReload = value;
                }
            }
        }

        public bool Loading
        {
            get
            {
                lock (_lock)
                {
                    return _loading;
                }
            }
            set
            {
                lock (_lock)
                {
                    _loading = value;
                }
            }
        }

        public bool IsDemo
        {
            get
            {
                lock (_lock)
                {
                    if (_validateResponse != null)
                        return _validateResponse.IsDemo;
                }

                return false;
            }
        }

        public bool AppDepreciated
        {
            get
            {
                lock (_lock)
                {
                    if (_validateResponse != null)
                        return _validateResponse.AppDepreciated;
                }

                return false;
            }
        }

        public string LatestVersion
        {
            get
            {
                lock (_lock)
                {
                    if (_validateResponse != null)
                        return _validateResponse.LatestVersion;
                }

                return string.Empty;
            }
        }

        public ResponseType Result
        {
            get
            {
                lock (_lock)
                {
                    if (_validateResponse != null)
                        return _validateResponse.Result;
                }

                return ResponseType.UnknownError;
            }
            set
            {
                lock (_lock)
                {
                    // A stored response keeps its other values; without one, a new one holds the value.
                    if (_validateResponse == null)
                        _validateResponse = new ServiceResponse();

                    _validateResponse.Result = value;
                }
            }
        }

        /// <summary>
        /// Returns -1 when no response is stored yet, so callers can tell "not checked" from
        /// "expired".
        /// </summary>
        public double DaysRemaining
        {
            get
            {
                lock (_lock)
                {
                    if (_validateResponse == null)
                        return -1;

                    // Values at or below zero clamp to 0, e.g. -3 days gives 0.0 while 12.5 gives
                    // 12.5.
                    return _validateResponse.LicenseDaysRemaining > 0 ? _validateResponse.LicenseDaysRemaining : 0.0;
                }
            }
        }

        protected override bool OnStartup()
        {
            Interval = 1000;
            return base.OnStartup();
        }

        protected override bool OnThreadLoop()
        {
            // _lastRun starts at DateTime.MinValue, so the first pass always checks; after a run
            // at 10:00, passes at 10:59 skip and 11:00 checks.
            if (DateTime.UtcNow.Subtract(_lastRun).TotalMinutes < 60 && !ForceReload)
                return base.OnThreadLoop();

            // Stamped before the attempt, so a failed config load or server error waits another
            // hour unless ForceReload is set.
            _lastRun = DateTime.UtcNow;
            ForceReload = false;
            var thisLicense = new EasyLicense();

            if (!thisLicense.Load(ConfigManager.Instance.GetSingleString("lic", "")))
            {
                LoggingBO.Instance.Log("Failed to load license details from config db");
                // Returns here without touching the stored response or Loading.
                return true;
            }

            try
            {
                LoggingBO.Instance.Log(string.Format("Loading license details {0}, {1}", thisLicense.Email, EasyLicense.MaskLicense(thisLicense.License)));
                var response = EasyNetwork.Instance().CheckLicense(thisLicense.Email, thisLicense.License);
                LoggingBO.Instance.Log(string.Format("Loaded license details (Result: {0}, Days Remaining: {1})", response.Result, response.LicenseDaysRemaining));

                lock (_lock)
                {
                    // The whole response is replaced at once so readers under the lock see either
                    // the old or the new values, never a mix.
                    _validateResponse = response;
                }

                // Reached only after a successful call; the catch below leaves Loading as it was.
                Loading = false;
            }
            catch (Exception ex)
            {
                LoggingBO.Instance.Log("Error loading license details from server", ex);
            }

            return base.OnThreadLoop();
        }
    }
}

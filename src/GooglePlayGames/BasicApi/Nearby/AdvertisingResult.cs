/*
 * Holds the outcome of a request to start advertising as an immutable value: the response status
 * and the local endpoint name. Both are fixed in the constructor and exposed through read-only
 * properties. `Succeeded` is derived from the status on each read rather than stored.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    using GooglePlayGames.OurUtils;

    /// <summary>
    /// Contains details about the outcome of starting to advertise.
    /// </summary>
    public struct AdvertisingResult
    {
        // Status code for whether the started advertising succeeded successfully.
        private readonly ResponseStatus mStatus;

        // The name passed to INearbyConnectionClient.StartAdvertising (guaranteed not
        // to be null).
        private readonly string mLocalEndpointName;

        /// <summary>
        /// Initializes a new instance of the <see cref="GooglePlayGames.BasicApi.Nearby.AdvertisingResult"/> struct.
        /// </summary>
        /// <param name="status">Status code for whether the started advertising succeeded successfully.</param>
        /// <param name="localEndpointName">The name passed to INearbyConnectionClient.StartAdvertising (must not be null)</param>
        public AdvertisingResult(
            ResponseStatus status,
            string localEndpointName)
        {
            this.mStatus = status;
            // The name goes through `Misc.CheckNotNull` before it is stored. Note that
            // `default(AdvertisingResult)` and array elements skip this constructor, so in those
            // values the name is null and the status is the enum's default.
            this.mLocalEndpointName = Misc.CheckNotNull(localEndpointName);
        }

        /// <summary>
        /// Gets a value indicating whether <see cref="GooglePlayGames.BasicApi.Nearby.AdvertisingResult"/> succeeded.
        /// </summary>
        /// <value><c>true</c> if succeeded; otherwise, <c>false</c>.</value>
        public bool Succeeded
        {
            get
            {
                // This is recomputed from the stored status on every read. Only
                // `ResponseStatus.Success` yields true; every other status value yields false.
                return this.Status == ResponseStatus.Success;
            }
        }

        /// <summary>
        /// Gets the status code indicating whether the started advertising succeeded successfully.
        /// </summary>
        /// <returns>The status.</returns>
        public ResponseStatus Status
        {
            get
            {
                return this.mStatus;
            }
        }

        /// <summary>
        /// Gets the name passed to INearbyConnectionClient.StartAdvertising.
        /// </summary>
        /// <returns>The local endpointName name.</returns>
        public string LocalEndpointName
        {
            get
            {
                // This returns the same string that was accepted by the constructor's null check.
                return this.mLocalEndpointName;
            }
        }
    }
}

/*
 * Carries an API key together with an IdAndIdentifier for an organisation; both are stored as
 * given, without checks.
 */
using ZalneVio.Backend.Shared.Models;

namespace ZenvaVan.Shared.Models.API.Requests
{
	public class UpdateCacheMapRequest
	{
		public string ApiKey { get; set; }
		public IdAndIdentifier OrgInfo { get; set; }

		public UpdateCacheMapRequest() { }
		public UpdateCacheMapRequest(string apiKey, IdAndIdentifier orgInfo)
		{
			ApiKey = apiKey;
			OrgInfo = orgInfo;
		}
	}
}

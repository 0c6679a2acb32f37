/*
 * Carries the name, culture string and picture key used to create an organisation.
 */
namespace ZenvaVan.Shared.Models.API.Requests
{
	public class CreateOrganisationRequest
	{
		public string Name { get; set; }
		public string CultureString { get; set; }
		public string PictureKey { get; set; }

		/// <summary>
		/// Name and PictureKey start as empty strings, but CultureString stays null.
		/// </summary>
		public CreateOrganisationRequest()
		{
			Name = string.Empty;
			PictureKey = string.Empty;
		}
		public CreateOrganisationRequest(string name, string pictureKey, string cultureString)
		{
			Name = name;
			PictureKey = pictureKey;
			CultureString = cultureString;
		}
	}
}

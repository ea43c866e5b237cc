/*
 * Extends IApplicationDetails with a Title string for the Api371 types.
 */
using Calrelio.ServiceModel.Interfaces;

namespace Calrelio.ServiceModel.Types.Api371
{
	public interface IApplicationDetails371 : IApplicationDetails
	{
		/// <summary>
		/// Title
		/// </summary>
		string Title { get; set; }
	}
}

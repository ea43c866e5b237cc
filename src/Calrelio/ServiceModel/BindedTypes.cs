using ServiceStack;

namespace Calrelio.ServiceModel
{
    /// <summary>
    /// Request DTO with no fields; its IReturn type ties the request to BindedTypes, so the four
    /// Api371 types below are reachable through a service response type.
    /// </summary>
    public class FakeTypeBinding : IReturn<BindedTypes>
    {
    }

	/// <summary>
	/// The properties exist only so their types are referenced from a response; their underscore
	/// names carry no meaning.
	/// </summary>
	public class BindedTypes
	{
		public virtual Calrelio.ServiceModel.Types.Api371.GamestoreApplicationData371 _1 { get; set; }
		public virtual Calrelio.ServiceModel.Types.Api371.GamestoreApplicationDetails371 _2 { get; set; }
		public virtual Calrelio.ServiceModel.Types.Api371.IoApplicationData371 _3 { get; set; }
		public virtual Calrelio.ServiceModel.Types.Api371.IoApplicationDetails371 _4 { get; set; }
	}
}

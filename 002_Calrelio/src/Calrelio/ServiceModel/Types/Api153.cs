namespace Calrelio.ServiceModel.Types.Api153
{
}

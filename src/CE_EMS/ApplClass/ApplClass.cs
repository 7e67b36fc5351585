namespace SolvoRio.CE_EMS.ApplClass
{
}

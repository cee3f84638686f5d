/*
 * Enumerations for SNTP modes, stratum classes and leap indicators, numbered from zero in
 * declaration order.
 */
namespace SNTP
{
	public enum _Mode
	{
		SymmetricActive,
		SymmetricPassive,
		Client,
		Server,
		Broadcast,
		Unknown
	};
	public enum _Stratum
	{
		Unspecified,
		PrimaryReference,
		SecondaryReference,
		Reserved
	};
	public enum _LeapIndicator
	{
		NoWarning,
		LastMinute61,
		LastMinute59,
		Alarm
	}
}

/// <summary>
/// Names 13 interface sound keys, Accept (0) to LevelUp (12), in declaration order.
/// </summary>
public enum uiSound
{
	Accept,
	Close,
	NotificationAppear,
	Select,
	Buy,
	NotMoney,
	CoinCount,
	CoinAdd,
	ZoneArrow,
	StatusFull,
	Finish,
	NewRecord,
	LevelUp
}

/// <summary>
/// Steps of the move-history replay (CHISTORY_MANAGER.Start_HistoryPlay).
/// </summary>
public enum HISTOTYPE
{
	H_BEGIN = 0,		// 처음
	H_BACK,				// 1수 뒤로
	H_NEXT,				// 1수 앞으로
	H_END,				// 끝까지
}

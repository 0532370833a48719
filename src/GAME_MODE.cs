/// <summary>
/// ゲームモード（Define.GAME_MODEにintで入れる）
/// </summary>
public enum GAME_MODE
{
	Normal = Define.DEFINE_NORMAL_MODE,		// 通常
	Hell = Define.DEFINE_EX_MODE,			// 超超難しい
	Heaven = Define.DEFINE_EASY_MODE		// 超簡単
}

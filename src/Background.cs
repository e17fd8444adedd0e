/// <summary>
/// 背景の種類。値は Option_Manager.Back_Ground_num と同じ。
/// </summary>
public enum Background
{
    Red_and_White,
    Black,
    White,
    Gray
}

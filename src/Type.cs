/// <summary>
/// 弾（攻撃方法）の種類。値は Option_Manager.Ball_type と同じ。
/// </summary>
public enum Type
{
    Normal,
    Color,
    Concentration,
    Bubble,
    Crown,
    None
}

/// <summary>
/// 表示言語。値の順番は言語選択ドロップダウンの項目順と同じ（Localize がインデックスをそのままキャストする）。
/// </summary>
public enum Langage
{
    English,
    Japanese
}

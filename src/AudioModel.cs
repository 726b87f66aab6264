/// <summary>
/// 音频配置：Name 是缓存名，Asset 是 Resources 下的路径
/// </summary>
public class AudioModel
{
    public int Id { get; set; }

    public string Name { get; set; }

    public string Asset { get; set; }
}

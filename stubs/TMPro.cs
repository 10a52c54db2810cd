// Stand-in for TextMeshPro (TMPro): setting a text prints it.
namespace TMPro;

public class TMP_Text
{
    /// <summary>
    /// Write-only here; the real text property can also be read.
    /// </summary>
    public string text
    {
        set => Console.WriteLine(value);
    }
}

/// <summary>
/// 跑酷中的NPC对话：说话人的头像（Dia_HTL_Fierce、Dia_HTL_Faint，其余为村长）
/// </summary>
public class DialogueModel
{
    /// <summary>
    /// Stored unchanged. It is null until setDialogueIcon runs, and getDialogueIcon returns it as
    /// is.
    /// </summary>
    private string dialogueIcon;

    public void setDialogueIcon(string outIcon)
    {
        this.dialogueIcon = outIcon;
    }
    public string getDialogueIcon()
    {
        return this.dialogueIcon;
    }
}

using CommonSpeechListener;

/// <summary>
/// The meal table's listener: a reply with "吃饱" in it (我吃饱啦) is right, anything else is wrong.
/// </summary>
public class TableSpeechListener
{
    public TableSpeechListener(SpeechListenerBase speech)
    {
        speech.Init(OnResult);
    }

    void OnResult(string message)
    {
        if (!string.IsNullOrEmpty(message) && message.Contains("吃饱"))
            GameManager._instance.SpeakRight();
        else
            GameManager._instance.SpeakWrong();
    }
}

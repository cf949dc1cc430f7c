/// <summary>
/// An app request from the graph: its id, who sent it and what it asks for.
/// </summary>
public class RequestData {
	public string RequestID;
	public string SenderID;
	public string SenderName;
	public string AskingFor;
}

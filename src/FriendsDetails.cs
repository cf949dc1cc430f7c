/// <summary>
/// A friend from the graph: name, picture URL and id.
/// </summary>
public class FriendsDetails {
	public string FirstName;
	public string ImageURL;
	public string ID;
}

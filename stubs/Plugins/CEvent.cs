// Stand-in for the mobile-plugin event class that 003_part AppStateClient.cs's delegate passes.
public class CEvent
{
    public string name;
    public object data;
}

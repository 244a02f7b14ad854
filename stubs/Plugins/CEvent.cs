// Stand-in for the mobile-plugin event class that 003_part AppStateClient.cs's delegate passes;
// nothing reads its members.
public class CEvent
{
}

/// <summary>
/// The spider moves up and down like a VerticalEnemy. Toile lets it move only while the hero is in the web.
/// </summary>
public class SpiderControl : VerticalEnemy
{
}

/// <summary>
/// A spike that SpikeSpawner drops at y -11 and enables: with reverseY it rises, and stopUp removes it.
/// </summary>
public class SpikeTranslation : VerticalEnemy
{
}

/// <summary>
/// The two behaviour modes held in an Enemys object's AItypes field.
/// </summary>
public enum AItype{
	Recond,
	Attacker
}

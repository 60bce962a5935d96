using Nettention.Proud;

///<summary>
///  재료아이템 정의
///</summary>
public enum MaterialType : int{
	/// <summary>
	/// These codes match e_consume material values 10 to 12.
	/// </summary>
	TrainingMaterial = 10,
	EvolutionMaterial = 11,
	EnhanceMaterial = 12,
	SeedMaterial = 13,

}

/// <summary>
/// Names 16 voice sound keys, Eat (0) to Ay (15); reordering renumbers them.
/// </summary>
public enum voiceSound
{
	Eat,
	Medicate,
	Consulta,
	Medicated,
	No,
	Discurso,
	Baniarse,
	Dormir,
	Despertar,
	Bostezar,
	Pesadilla,
	AbrazosNoBalazos,
	FrijolConGorgojo,
	LaPejemonia,
	Bateando,
	Ay
}

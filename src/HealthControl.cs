/*
 * Turns the pet's salud value into a diagnosis and a prescription. CheckHealthStatus refreshes the
 * health bar, then sorts salud into five grades. The top band only writes a healthy text. Each
 * lower band sets isSick to 1 to 4, writes a diagnostic text and adds random pharmacy items from
 * GameData to PlayerData.recetaItems. An item already prescribed raises its quantity instead of
 * being added again, and CheckIfCanTakeMedicine later removes entries as medicines are given.
 */
using UnityEngine;

public class HealthControl : MonoBehaviour {

    /// <summary>
    /// Static handle set in Start and used by GameManager when a consultation ends.
    /// </summary>
    public static HealthControl instance;


    void Start()
    {
        instance = this;
    }

    public void CheckHealthStatus()
    {
        StatusManager.instance.statusUiManager.UpdateHealthBar();
        CheckForIllness();
    }

    void CheckForIllness()
    {
       
        // Bands are checked top-down with exclusive lower bounds: salud 700 is grade 2 and 701 is
        // grade 1. This healthy band neither prescribes nor changes isSick. Values above 1000 or
        // below 0 match no band and leave the diagnosis and isSick untouched.
        if ( PlayerData.instance.salud <= 1000 && PlayerData.instance.salud > 850  ){
            PlayerData.instance.currentDiagnostic = GetDiagnostic(0);

        }
        else if (PlayerData.instance.salud <= 850 && PlayerData.instance.salud > 700 )
        {
                PlayerData.instance.currentDiagnostic = GetDiagnostic(1);
            MakeRecipe(1);
            PlayerData.instance.isSick = 1;
        }
        else if (PlayerData.instance.salud <= 700 && PlayerData.instance.salud > 500 )
        {
            PlayerData.instance.currentDiagnostic = GetDiagnostic(2);
            MakeRecipe(2);
            PlayerData.instance.isSick = 2;
        }
        else if (PlayerData.instance.salud <= 500 && PlayerData.instance.salud > 250 )
        {
            PlayerData.instance.currentDiagnostic = GetDiagnostic(3);
            MakeRecipe(3);
            PlayerData.instance.isSick = 3;
        }
        else if (PlayerData.instance.salud <= 250 && PlayerData.instance.salud >= 0 )
        {
            PlayerData.instance.currentDiagnostic = GetDiagnostic(4);
            MakeRecipe(4);
            PlayerData.instance.isSick = 4;
        }

    }

    /// <summary>
    /// Grades 2 and 3 append one disease name picked at random from GameData.diseases. The other
    /// grades are fixed texts.
    /// </summary>
    private string GetDiagnostic(int sicknessGrade)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        switch (sicknessGrade){
            case 0:
                sb.Append("Su Pejegochi está bien, regrese pronto");
            break;
            case 1:
                sb.Append("Su Pejegochi se encuentra bien pero necesita algo de vitamina:");
            break;
            case 2:
                sb.Append("Su Pejegochi se ha contagiado de una enfermedad común llamada: ");
                sb.Append(GameData.instance.diseases[Random.Range(0, GameData.instance.diseases.Length)]);
            break;
            case 3:
                sb.Append("Le hemos detectado lo siguientes males: \n\n");
                int diseaseIndex = Random.Range(0, GameData.instance.diseases.Length);
                sb.Append(GameData.instance.diseases[diseaseIndex]);
            break;
            case 4:
                sb.Append("Su Pejegochi se encuentra en estado de salud muy delicado");
            break;
        }
        return sb.ToString();
    }

    private void MakeRecipe(int sicknessGrade)
    {
        // Integer Random.Range excludes its maximum, so grade 2 always asks for 1 remedy and grade
        // 4 for 1 or 2 vaccines. Grades 1 and 3 ask for exactly one item.
        switch (sicknessGrade){
            case 0:
                break;
            case 1:
                int amountVitamins = 1;
                AddVitaminsToRecipe(amountVitamins);
                break;
            case 2:
                int amountRemedies = Random.Range(1,2);
                AddRemedioToRecipe(amountRemedies);
                break;
            case 3:
                int amountMedicine = 1;
                AddMedicineToRecipe(amountMedicine);
                break;
            case 4:
                int amountVacunas = Random.Range(1,3);
                AddVacunaToRecipe(amountVacunas);
            break;
        }


    }

    private void AddVitaminsToRecipe(int numberOfVitamins)
    {
        for (int i = 0; i < numberOfVitamins; i++){
            // The int maximum is excluded, so the index stays within the array. With an empty
            // array, reading index 0 throws.
            int index = UnityEngine.Random.Range(0, GameData.instance.farmacia_vitaminas.Length );
            if (AlreadyInReceta(GameData.instance.farmacia_vitaminas[index].name)){continue;}
            else{
                PlayerData.instance.recetaItems.Add(GameData.instance.farmacia_vitaminas[index]);
            }
        }
    }

    private void AddMedicineToRecipe(int numberOfMedicine)
    {
        for (int i = 0; i < numberOfMedicine; i++){
            int index = UnityEngine.Random.Range(0,GameData.instance.farmacia_medicinas.Length );
            if (AlreadyInReceta(GameData.instance.farmacia_medicinas[index].name)){continue;}
            else{
                PlayerData.instance.recetaItems.Add(GameData.instance.farmacia_medicinas[index]);   
            }
        }
    }

    private void AddRemedioToRecipe(int numberOfRemedio)
    {
        for (int i = 0; i < numberOfRemedio; i++){
            int index = UnityEngine.Random.Range(0,GameData.instance.farmacia_remedios.Length );
            if (AlreadyInReceta(GameData.instance.farmacia_remedios[index].name)){continue;}
            else{
                PlayerData.instance.recetaItems.Add(GameData.instance.farmacia_remedios[index]);   
            }
        }
    }

    private void AddVacunaToRecipe(int numberOfVacunas)
    {
        for (int i = 0; i < numberOfVacunas; i++){
            int index = UnityEngine.Random.Range(0,GameData.instance.farmacia_vacunas.Length );
            if (AlreadyInReceta(GameData.instance.farmacia_vacunas[index].name)){continue;}
            else{
                PlayerData.instance.recetaItems.Add(GameData.instance.farmacia_vacunas[index]);   
            }
        }
    }

    /// <summary>
    /// On a name match this increments that entry's quantity before returning true. A repeated draw
    /// therefore raises the count instead of adding a second entry with the same name.
    /// </summary>
    private bool AlreadyInReceta(string itemName)
    {
        for (int i = 0; i < PlayerData.instance.recetaItems.Count; i++){
            if (itemName == PlayerData.instance.recetaItems[i].name){
                PlayerData.instance.recetaItems[i].quantity++;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks the medicine up by name. The first matching entry is removed whole, whatever its
    /// quantity, and true is returned. No match leaves the list unchanged and returns false.
    /// </summary>
    public bool CheckIfCanTakeMedicine(TiendaItem medicine)
    {
        bool canTake = false;
        string newMedicineName = medicine.name;
        for (int i = 0; i < PlayerData.instance.recetaItems.Count ; i++)
        {
            if (PlayerData.instance.recetaItems[i].name == newMedicineName)
            {
                canTake = true;
                PlayerData.instance.recetaItems.RemoveAt(i);
                break;
            }
        }
        
        return canTake;
    }

}

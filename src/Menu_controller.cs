/*
 * Switches between three CanvasGroups by setting alpha, interactable and blocksRaycasts together,
 * and loads scenes by build index. A hidden group is fully transparent and ignores input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_controller : MonoBehaviour
{
    public CanvasGroup menu;
    public CanvasGroup opciones;
    public CanvasGroup jugar;

    private void Start()
    {
        // Makes sure the main menu is the only visible panel when the scene starts.
        MostrarMenuPrincipal();
    }

    public void MostrarMenuPrincipal()
    {
        opciones.alpha = 0f;
        opciones.interactable = false;
        opciones.blocksRaycasts = false;

        jugar.alpha = 0f;
        jugar.interactable = false;
        jugar.blocksRaycasts = false;

        menu.alpha = 1f;
        menu.interactable = true;
        menu.blocksRaycasts = true;
    }

    /// <summary>
    /// jugar is left as it is, so this relies on it already being hidden, as it is from
    /// MostrarMenuPrincipal.
    /// </summary>
    public void MostrarMenuOpciones()
    {
        menu.alpha = 0f;
        menu.interactable = false;
        menu.blocksRaycasts = false;

        opciones.alpha = 1f;
        opciones.interactable = true;
        opciones.blocksRaycasts = true;
    }

    public void MostrarMenuJugar()
    {
        menu.alpha = 0f;
        menu.interactable = false;
        menu.blocksRaycasts = false;

        jugar.alpha = 1f;
        jugar.interactable = true;
        jugar.blocksRaycasts = true;
    }

    public void SalirJuego()
    {
        Application.Quit();
    }

    public void VolverAlMenu()
    {
        // Loads build index 0, the scene where this controller's menu lives when it is used there.
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// The four game buttons load build indices 1, 2, 7 and 8.
    /// </summary>
    public void Jugar1PlayerNormal()
    {
        SceneManager.LoadScene(1);
    }
    public void Jugar2PlayersNormal()
    {
        SceneManager.LoadScene(2);
    }
    public void Jugar1PlayerCaos()
    {
        SceneManager.LoadScene(7);
    }
    public void Jugar2PlayersCaos()
    {
        SceneManager.LoadScene(8);
    }
}

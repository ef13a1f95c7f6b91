/*
 * Keeps a slider in step with the flowchart's angry integer and offers a restart panel whose
 * button reruns the flowchart's Start block.
 */
using UnityEngine;
using UnityEngine.UI;
using Fungus;

public class XRFUIController : MonoBehaviour
{
    public GameObject restartPanelGo;
    public Button restartBtn;
    public Flowchart myFlowChart;
    public Slider angrySlider;

    private void Start()
    {
        restartPanelGo.SetActive(false);
        restartBtn.onClick.AddListener(Restart);
    }

    private void Update()
    {
        // Read every frame, so a change made by flowchart blocks shows on the next frame.
        IntegerVariable iv = myFlowChart.GetVariable("angry") as IntegerVariable;
        if(iv.Value != angrySlider.value)
        {
            angrySlider.value = iv.Value;
        }
    }

    public void ShowRestart()
    {
        restartPanelGo.SetActive(true);
    }

    private void Restart()
    {
        // Runs the Start block first and then hides the panel.
        myFlowChart.ExecuteBlock("Start");
        restartPanelGo.SetActive(false);
    }

}

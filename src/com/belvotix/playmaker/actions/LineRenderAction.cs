/*
 * PlayMaker action that stretches the owner's LineRenderer from oriPos to the owner's own local
 * position, once when the state is entered or every frame while everyFrame is set.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace com.belvotix.playmaker.actions
{
    [ActionCategory("Apple")]
    public class LineRenderAction : FsmStateAction
    {

        [RequiredField]
        [CheckForComponent(typeof(LineRenderer))]
        public FsmOwnerDefault gameObject;

        [UIHint(UIHint.FsmVector3)]
        [HutongGames.PlayMaker.Tooltip("原点的位置")]
        public FsmVector3 oriPos;

        public bool everyFrame;

        public override void Reset()
        {
            base.Reset();
            gameObject = null;
            // By default oriPos is a constant typed into the action rather than an FSM variable.
            oriPos = new FsmVector3{UseVariable = false};
            everyFrame = false;
        }

        public override void OnEnter()
        {
            SetPosition();
            // Without everyFrame the action finishes at once, so the state can move on and
            // OnUpdate is not used.
            if(!everyFrame)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            SetPosition();
        }

        public void SetPosition()
        {
            Debug.Log("On enter");
            var lr = Fsm.GetOwnerDefaultTarget(gameObject).GetComponent<LineRenderer>();
            var currentPosition = Fsm.GetOwnerDefaultTarget(gameObject).GetComponent<Transform>().localPosition;
            // The LineRenderer needs at least two positions; point 1 tracks the owner's local
            // position, so the line follows the object as it moves.
            lr.SetPosition(0, oriPos.Value);
            lr.SetPosition(1, currentPosition);
        }
    }

}

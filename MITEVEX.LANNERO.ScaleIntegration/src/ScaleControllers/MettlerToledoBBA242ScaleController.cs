/*
 * Adapts the Mettler Toledo controller to the BBA242 model. It sets the inherited
 * secondary-display limit to 25 characters and applies the model's own mapping from key codes to
 * controller events.
 */
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public class MettlerToledoBBA242ScaleController : MettlerToledoScaleController
    {
        public MettlerToledoBBA242ScaleController(IScaleConnection scaleConnection, bool loggingEnabled)
            : base(scaleConnection, loggingEnabled)
        {
            _secondaryDisplayMaxScreenSize = 25;
        }

        protected override void ProcessKeyCode(ScaleResponse scaleResponse)
        {
            // Codes 1 to 5 and 7 raise Yes, No, Down, Up, Abort and Continue respectively. Any
            // other code, including 6, raises nothing.
            switch (scaleResponse.Data)
            {
                case "1":
                    ((IScaleController)this).FireYesEvent();
                    break;
                case "2":
                    ((IScaleController)this).FireNoEvent();
                    break;
                case "3":
                    ((IScaleController)this).FireDownEvent();
                    break;
                case "4":
                    ((IScaleController)this).FireUpEvent();
                    break;
                case "5":
                    ((IScaleController)this).FireAbortEvent();
                    break;
                case "7":
                    ((IScaleController)this).FireContinueEvent();
                    break;
            }
        }
    }
}

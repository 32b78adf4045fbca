using RVDL102Configurator.Parameters;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Raised by an editor after it wrote a value into its parameter
    /// </summary>
    public delegate void ParameterValueChangedDelegate(RVDL102Parameter parameter);

    /// <summary>
    /// An editor of one parameter; setting parameterControler rebuilds it for that parameter
    /// </summary>
    public interface INumericParameterEditControl
    {
        RVDL102ParameterControler parameterControler { get; set; }

        ParameterValueChangedDelegate ValueChanged { get; set; }
    }

    /// <summary>
    /// A control that shows the current values again on Reload
    /// </summary>
    public interface IRefreshable
    {
        void Reload();
    }
}

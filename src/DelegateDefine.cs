/*
 * Parameterless delegate types for view events: a sample option change, plus resize, view change,
 * extend and compress of the main, single-wave and analysis displays. None carries data, so each
 * handler reads the current state itself.
 */
namespace OBROVIA
{
    // Callbacks queued with Dispatcher.BeginInvoke by the dependency-property triggers of the views.
    public delegate void SampleOptionChangedDelegate();
    public delegate void MainDisplaySizeChange();
    public delegate void MainDisplayViewchange();
    public delegate void MainDisplayExtend();
    public delegate void MainDisplayCompress();
    public delegate void SingleDisplaySizeChange();
    public delegate void SingleWaveDisplayViewchange();
    public delegate void SingleWaveExtendChange();
    public delegate void SingleWaveCompressChange();
    public delegate void AnalyseDisplaySizeChange();
    public delegate void AnalyseDisplayViewchange();
    public delegate void AnalyseDisplayViewWaveExtend();
    public delegate void AnalyseDisplayViewWaveCompress();
}

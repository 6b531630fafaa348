/*
 * Code-behind for a WPF control that lays out four stacked grids in horizontal scroll viewers: an
 * analysis curve, a calculated-analysis curve, a model panel and a message panel. It keeps their
 * widths and scroll positions in step. Outside code drives it through three boolean dependency
 * properties. OnPropertyChanged sees a property become true and queues the matching refresh,
 * extend or compress method on the Dispatcher, and each of those methods sets its own flag back to
 * false. Width choices read shared application state: selected wave 0 uses Int32AvgWaveExtendIndex
 * and other waves use INt32ExtendIndex, while the analysis wave type decides whether the
 * calculated grid follows the zoom. Scroll handlers push SV4's offset to SV1–SV3 and publish SV1's
 * viewport figures back into the shared parameters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System;
using System.Windows.Threading;

namespace OBROVIA
{
  //---------------------------------------------------------------- 
  public partial class AnalyseDisplayView : UserControl
  {

    /// <summary>
    /// Plain field-backed CLR property, not a dependency property, so setting it never reaches
    /// OnPropertyChanged. It starts as Spectrum.
    /// </summary>
    private AnalyseWaveType _analyseWaveType = AnalyseWaveType.Spectrum;
    public AnalyseWaveType EAnalyseWaveType
    {
      set { _analyseWaveType = value; }
      get { return _analyseWaveType; }
    }

    //---------------------------------------------------------------- 
    public AnalyseDisplayView()
    {
      InitializeComponent();
      // The status TextBlock's text follows STRState on the shared project parameters. TwoWay with
      // the PropertyChanged trigger means any write to the TextBlock's Text goes back to the
      // source at once, not on lost focus.
      Binding stateBinding = new Binding("STRState")
      {
        Source = App.MGDWaveParaMsg.CProjectMessagePara,
        Mode = BindingMode.TwoWay,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      };
      // Must follow InitializeComponent, because MGDAnalyseMsg is a named XAML element that only
      // exists after the markup is loaded.
      MGDAnalyseMsg.SetBinding(TextBlock.TextProperty, stateBinding);
    }

    //---------------------------------------------------------------- 
    public static readonly DependencyProperty IsRefreshAnalyseViewProperty = DependencyProperty.Register("IsRefreshAnalyseView",
      typeof(Boolean), typeof(AnalyseDisplayView), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
    /// <summary>
    /// Setting this to true queues one RefreshAnalyseView, and that method sets it back to false.
    /// Each refresh therefore needs a fresh true. Setting true while it is already true queues
    /// nothing.
    /// </summary>
    public Boolean IsRefreshAnalyseView
    {
      set { SetValue(IsRefreshAnalyseViewProperty, value); }
      get { return (Boolean)GetValue(IsRefreshAnalyseViewProperty); }
    }
    //---------------------------------------------------------------- 
    public static readonly DependencyProperty IsExtendProperty = DependencyProperty.Register("IsExtend",
      typeof(Boolean), typeof(AnalyseDisplayView), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
    /// <summary>
    /// Each false-to-true change queues one WaveExtend, which doubles the widths once and then
    /// clears this flag.
    /// </summary>
    public Boolean IsExtend
    {
      set { SetValue(IsExtendProperty, value); }
      get { return (Boolean)GetValue(IsExtendProperty); }
    }
    //---------------------------------------------------------------- 
    public static readonly DependencyProperty IsCompressProperty = DependencyProperty.Register("IsCompress",
      typeof(Boolean), typeof(AnalyseDisplayView), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
    /// <summary>
    /// Each false-to-true change queues one WaveCompress, which halves the widths once and then
    /// clears this flag.
    /// </summary>
    public Boolean IsCompress
    {
      set { SetValue(IsCompressProperty, value); }
      get { return (Boolean)GetValue(IsCompressProperty); }
    }

    //---------------------------------------------------------------- 
    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);
      // Compares the boxed old and new values as object references before any dispatching.
      if (e.NewValue == e.OldValue)
      {
        return;
      }
      //---------------------------------------------------------------- 
      string strProperty = e.Property.Name;
      //---------------------------------------------------------------- 
      if (string.Compare(strProperty, "ActualHeight") == 0 || string.Compare(strProperty, "ActualWidth") == 0)
      {
        // Resize work is posted to the UI thread's queue instead of running inside the
        // property-change callback. A single resize can change both ActualWidth and ActualHeight
        // and queue two calls. Both calls compute the same widths from SV4, so the second call
        // repeats the first.
        Dispatcher.BeginInvoke(new AnalyseDisplaySizeChange(AdjustAnalyseDisplayView));
      }

      // Only the change to true does work. The change back to false, made by the queued method
      // itself, passes through here without queueing anything again.
      if (string.Compare(strProperty, "IsRefreshAnalyseView") == 0)
      {
        if (IsRefreshAnalyseView)
        {
          Dispatcher.BeginInvoke(new AnalyseDisplayViewchange(RefreshAnalyseView));
        }
      }
      if (string.Compare(strProperty, "IsExtend") == 0)
      {
        if (IsExtend)
        {
          Dispatcher.BeginInvoke(new AnalyseDisplayViewWaveExtend(WaveExtend));
        }
      }
      if (string.Compare(strProperty, "IsCompress") == 0)
      {
        if (IsCompress)
        {
          Dispatcher.BeginInvoke(new AnalyseDisplayViewWaveCompress(WaveCompress));
        }
      }

    }

    //---------------------------------------------------------------- 
    public void AdjustAnalyseDisplayView()
    {
      // Rebuilds every width from SV4's laid-out width rather than from the current grid widths,
      // so repeated calls give the same result. The curve, calculated and model grids get (width −
      // 130) × 2^(index−1); the message grid gets width × 2^(index−1). Example: SV4 1130 px at
      // index 3 gives 1000 × 4 = 4000 for the three grids and 1130 × 4 = 4520 for the message
      // grid. An index outside 1–6 leaves all widths as they are.
      double scrollViewerWidth = SV4.ActualWidth;

      // Wave 0 takes its zoom from Int32AvgWaveExtendIndex and every other wave from
      // INt32ExtendIndex. The same split decides the index in the extend, compress and calc-length
      // methods below.
      if (App.MGDWaveParaMsg.Int32CurrentSelectWave  == 0)
      {
        switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
        {
          case 1:
            GridMGDCurveAlanyse.Width = scrollViewerWidth - 130;
            GridMGDCurveAlanyseCal.Width = scrollViewerWidth - 130;
            GridAnalyseModel.Width = scrollViewerWidth - 130;
            GridAnalyseMsg.Width = scrollViewerWidth;
            break;
          case 2:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 2;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 2;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 2;
            GridAnalyseMsg.Width = scrollViewerWidth * 2;
            break;
          case 3:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 4;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 4;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 4;
            GridAnalyseMsg.Width = scrollViewerWidth * 4;
            break;
          case 4:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 8;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 8;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 8;
            GridAnalyseMsg.Width = scrollViewerWidth * 8;
            break;
          case 5:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 16;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 16;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 16;
            GridAnalyseMsg.Width = scrollViewerWidth * 16;
            break;
          case 6:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 32;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 32;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 32;
            GridAnalyseMsg.Width = scrollViewerWidth * 32;
            break;
        }
      }
      else
      {
        // Same factor table as the wave 0 branch, driven by the non-zero-wave zoom index.
        switch (App.MGDSystemSetData.INt32ExtendIndex)
        {
          case 1:
            GridMGDCurveAlanyse.Width = scrollViewerWidth - 130;
            GridMGDCurveAlanyseCal.Width = scrollViewerWidth - 130;
            GridAnalyseModel.Width = scrollViewerWidth - 130;
            GridAnalyseMsg.Width = scrollViewerWidth;
            break;
          case 2:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 2;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 2;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 2;
            GridAnalyseMsg.Width = scrollViewerWidth * 2;
            break;
          case 3:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 4;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 4;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 4;
            GridAnalyseMsg.Width = scrollViewerWidth * 4;
            break;
          case 4:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 8;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 8;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 8;
            GridAnalyseMsg.Width = scrollViewerWidth * 8;
            break;
          case 5:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 16;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 16;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 16;
            GridAnalyseMsg.Width = scrollViewerWidth * 16;
            break;
          case 6:
            GridMGDCurveAlanyse.Width = (scrollViewerWidth - 130) * 32;
            GridMGDCurveAlanyseCal.Width = (scrollViewerWidth - 130) * 32;
            GridAnalyseModel.Width = (scrollViewerWidth - 130) * 32;
            GridAnalyseMsg.Width = scrollViewerWidth * 32;
            break;
        }
      }
    }

    //---------------------------------------------------------------- 
    private void WaveCompress()
    {
      // Halves the current widths once. Cases 1–5 do the same thing, and case 6 leaves every width
      // unchanged. The zoom index is only read here, never updated, so it only chooses between
      // halving and doing nothing.
      MainWindow myWindow = Application.Current.MainWindow as MainWindow;
      double viewWidth = 0;
      double msgWidth = 0;

      // Works from ActualWidth, the laid-out size, so steps compound on what is rendered now.
      // Example: a 4000 px curve grid becomes 2000 px, and the model grid is also set from the
      // curve grid's width.
      msgWidth = GridAnalyseMsg.ActualWidth;
      viewWidth = GridMGDCurveAlanyse.ActualWidth;

      if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
      {
        switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
        {
          case 1://"1倍":
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            // For Spectrum the calculated grid keeps its width. AdjustAnalyseCalLength and
            // SwitchToAnalyseView size it on their own rules.
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 2://"2倍":
            GridMGDCurveAlanyse.Width = viewWidth / 2;

            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 3://"4倍":
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 4://"8倍":
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 5://"16倍":
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 6://"32倍":
            break;
        }
      }
      else
      {
        switch (App.MGDSystemSetData.INt32ExtendIndex)
        {
          case 1:
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 2:
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 3:
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 4:
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 5:
            GridMGDCurveAlanyse.Width = viewWidth / 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            GridAnalyseModel.Width = viewWidth / 2;
            GridAnalyseMsg.Width = msgWidth / 2;
            break;
          case 6:
            break;
        }
      }
      // Clearing the flag makes the next true a real change, so OnPropertyChanged will queue
      // another compress.
      IsCompress = false;
    }

    //---------------------------------------------------------------- 
    public void RecoverAnalyseDisplayViewWaveExtendToZero( int countavg,int countnormal)
    {
      // Divides the current laid-out widths by 2^(count−1) to bring a zoomed layout back to its
      // unzoomed width in one step. The wave selection chooses which count applies: countavg for
      // wave 0, countnormal otherwise.
      MainWindow myWindow = Application.Current.MainWindow as MainWindow;
      double viewWidth = 0;
      double msgWidth = 0;

      msgWidth = GridAnalyseMsg.ActualWidth;
      viewWidth = GridMGDCurveAlanyse.ActualWidth;

      // Example: countavg 4 gives avgShift 8, so an 8000 px curve grid becomes 1000 px and the
      // message grid is divided by 8 as well.
      int avgShift = (int)Math.Pow(2, countavg-1);
      int normalShift = (int)Math.Pow(2, countnormal-1);
      int  count = 0;
      if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
      {
        count = avgShift;
      }
      else
      {
         count= normalShift;
      }

        
        GridMGDCurveAlanyse.Width = viewWidth / count;

        // As in WaveCompress, a Spectrum calculated grid is not rescaled here.
        if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
        {
          GridMGDCurveAlanyseCal.Width = viewWidth / count;
        }
        GridAnalyseModel.Width = viewWidth / count;
        GridAnalyseMsg.Width = msgWidth / count;
      
    }

    //---------------------------------------------------------------- 
    private void WaveExtend()
    {
      // Doubles the current widths once. Cases 2–6 all double, and case 1 changes nothing. As with
      // compress, the index picks only between acting and not acting.
      MainWindow myWindow = Application.Current.MainWindow as MainWindow;
      double viewWidth = 0;
      double msgWidth = 0;

      msgWidth = GridAnalyseMsg.ActualWidth;
      // Example: a 1000 px curve grid becomes 2000 px, and the message grid doubles from its own
      // ActualWidth.
      viewWidth = GridMGDCurveAlanyse.ActualWidth;

      if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
      {
        switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
        {
          case 1:
            break;
          case 2://"2倍":
            GridMGDCurveAlanyse.Width = viewWidth * 2;

            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 3://"4倍":
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 4://"8倍":
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 5://"16倍":
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 6://"32倍":
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
        }
      }
      else
      {
        switch (App.MGDSystemSetData.INt32ExtendIndex)
        {
          case 1:
            break;
          case 2:
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 3:
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 4:
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 5:
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
          case 6:
            GridMGDCurveAlanyse.Width = viewWidth * 2;
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth * 2;
            }
            GridAnalyseModel.Width = viewWidth * 2;
            GridAnalyseMsg.Width = msgWidth * 2;
            break;
        }
      }
      // Reset so the next IsExtend = true is again a change and triggers another doubling.
      IsExtend = false;
    }

    //---------------------------------------------------------------- 
    private void RefreshAnalyseView()
    {

      //---------------------------------------------------------------- 
      MGDCurveAnalyse.INT32CurveIndex = App.MGDWaveParaMsg.Int32CurrentSelectWave ;
      // Both curves and both message panels are pointed at the currently selected wave before
      // anything is redrawn.
      MGDCurveAnalyseMsg.Int32CurrentIndex = App.MGDWaveParaMsg.Int32CurrentSelectWave;


      MGDCurveCalAnalyse.INT32CurveIndex = App.MGDWaveParaMsg.Int32CurrentSelectWave;
      MGDCurveAnalyseCalMsg.Int32CurrentIndex = App.MGDWaveParaMsg.Int32CurrentSelectWave;

      // The type and index are assigned before InitData, so the calculated curve initialises with
      // the current analysis type and wave.
      MGDCurveCalAnalyse.EAnalyseWaveType = App.MGDWaveParaMsg.EAnalyseWaveType;
      MGDCurveCalAnalyse.INT32CurveIndex = App.MGDWaveParaMsg.Int32CurrentSelectWave;
      MGDCurveCalAnalyse.InitData();
      // Time-frequency analysis gives the calculated message panel type 3 with the maximum floored
      // to an int, for example 12.8 becomes 12. Every other type uses type 2.
      if (App.MGDWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.TimeFrequencyAnalysis)
      {
        MGDCurveAnalyseCalMsg.Int32MessageType = 3;
        MGDCurveAnalyseCalMsg.Int32TimeQuencyMax =(int)Math.Floor(App.MGDWaveParaMsg.Maxtimefrequencyanalsye);
        // Only the time-frequency branch asks the calculated message panel to redraw here. In the
        // other branch it redraws when UpDataAnalyseWaveCalMsg sets its flag.
        MGDCurveAnalyseCalMsg.IsReDraw = true;
      }
      else
      {
        MGDCurveAnalyseCalMsg.Int32MessageType = 2;
      }
      
      MGDCurveCalAnalyse.IsReDraw = true;


      // The model panel receives the whole shared parameter object, not individual values.
      MGDAnalyseModel.SetValue(App.MGDWaveParaMsg);

      // The main curve is marked selected before its redraw is requested.
      MGDCurveAnalyse.BisSelect =true;
      MGDCurveAnalyse.IsReDraw=true;
      // Clears the trigger so the next refresh request is seen as a change.
      IsRefreshAnalyseView = false;
    }

    //---------------------------------------------------------------- 
    private void AdjustAnalyseCalLength()
    {
      // Sizes only the calculated grid, and only for Spectrum: zoom index 2 gives half the curve
      // width and index 3 gives a quarter. Any other index, or any non-Spectrum type, leaves it
      // unchanged.
      MainWindow myWindow = Application.Current.MainWindow as MainWindow;

      double viewWidth = 0;

      viewWidth = GridMGDCurveAlanyse.ActualWidth;
      // A grid that has not been laid out yet reports an ActualWidth near zero. In that case the
      // width is taken from the main window's GridMGDAnalyse instead.
      if (viewWidth < 1e-06)
      {
        viewWidth = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDAnalyse.ActualWidth;
      }
      if (App.MGDWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Spectrum)
      {
        if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
        {
          if (App.MGDSystemSetData.Int32AvgWaveExtendIndex > 1)
          {
            if (App.MGDSystemSetData.Int32AvgWaveExtendIndex == 2)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            if (App.MGDSystemSetData.Int32AvgWaveExtendIndex == 3)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 4;
            }
          }
        }
        else
        {
          if (App.MGDSystemSetData.INt32ExtendIndex > 1)
          {
            if (App.MGDSystemSetData.INt32ExtendIndex == 2)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 2;
            }
            if (App.MGDSystemSetData.INt32ExtendIndex == 3)
            {
              GridMGDCurveAlanyseCal.Width = viewWidth / 4;
            }
          }
        }
      }
    }


    //---------------------------------------------------------------- 
    private void SV4_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      // SV4 is the master scroller. At offset zero the other three viewers go to zero too.
      // Otherwise they are placed 130 px further right: SV4 at 500 moves SV1–SV3 to 630.
      // ScrollViewer clamps any offset past its scrollable extent.
      if (SV4.HorizontalOffset < 1e-06)
      {
        SV1.ScrollToHorizontalOffset(SV4.HorizontalOffset);
        SV2.ScrollToHorizontalOffset(SV4.HorizontalOffset);
        SV3.ScrollToHorizontalOffset(SV4.HorizontalOffset);
      }
      else
      {
        SV1.ScrollToHorizontalOffset(SV4.HorizontalOffset + 130);
        SV2.ScrollToHorizontalOffset(SV4.HorizontalOffset + 130);
        SV3.ScrollToHorizontalOffset(SV4.HorizontalOffset + 130);
      }
    }

    //---------------------------------------------------------------- 
    public void UpdateAnalyseWaveMsg(int Int32Integral, float FA, float FV, float FD, float FT, float FDL, float FL)
    {
      // Passes the values straight through to the message panel and then sets IsReDraw so it draws
      // them.
      MGDCurveAnalyseMsg.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
      MGDCurveAnalyseMsg.IsReDraw = true;
    }
    //---------------------------------------------------------------- 
    public void UpDataAnalyseWaveCalMsg(float fFmax, float fF, float fFA, float fFDFre, float fDLen)
    {
      // Same pattern for the calculated-analysis message panel: store the five values, then
      // request a redraw.
      MGDCurveAnalyseCalMsg.SetAnalyseWaveMsgValue(fFmax, fF, fFA, fFDFre, fDLen);
      MGDCurveAnalyseCalMsg.IsReDraw = true;
    }
    //---------------------------------------------------------------- 
    public void SwitchToAnalyseView()
    {
      // Copies widths from the main window's display view: GridMGDAnalyse when wave 0 is selected,
      // GridMGDCurve otherwise. These read Width, not ActualWidth, so they carry whatever width
      // was last assigned there, which is NaN if it was never set.
      MainWindow myWindow = Application.Current.MainWindow as MainWindow;
      if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
      {


        GridMGDCurveAlanyse.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDAnalyse.Width;
        GridAnalyseModel.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDAnalyse.Width;

        if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
        {
          GridMGDCurveAlanyseCal.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDAnalyse.Width;
        }
        else
        {
          // A Spectrum calculated grid follows scrollViewer0's width instead of the curve width.
          GridMGDCurveAlanyseCal.Width = myWindow.myMainView.curveStaff.mainDisplayView.scrollViewer0.Width;
        }
        // The message grid is the curve width plus 130 × 2^(index−1). Example: 4000 at index 3
        // gives 4000 + 520 = 4520, the same figure AdjustAnalyseDisplayView gives for a 1130 px
        // viewer.
        GridAnalyseMsg.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDAnalyse.Width + 130 * Math.Pow(2, (App.MGDSystemSetData.Int32AvgWaveExtendIndex - 1)); ;
      }
      else
      {
        GridMGDCurveAlanyse.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDCurve.Width;
        GridAnalyseModel.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDCurve.Width;

        if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
        {
          GridMGDCurveAlanyseCal.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDCurve.Width;
        }
        else
        {
          GridMGDCurveAlanyseCal.Width = myWindow.myMainView.curveStaff.mainDisplayView.scrollViewer0.Width;
        }
        GridAnalyseMsg.Width = myWindow.myMainView.curveStaff.mainDisplayView.GridMGDCurve.Width + 130 * Math.Pow(2, (App.MGDSystemSetData.INt32ExtendIndex - 1)); ;
      }
    }

    //---------------------------------------------------------------- 
    private void AnalyseDisplayView_Loaded(object sender, RoutedEventArgs e)
    {

    }

    //---------------------------------------------------------------- 
    private void SV1ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      
      // Publishes SV1's current view into the shared parameters: total curve width, visible
      // viewport width and horizontal offset, each truncated to Int32 (630.7 becomes 630). These
      // are recomputed on every scroll change.
      double startloc = SV1.HorizontalOffset;
      double eportWidth = SV1.ActualWidth;
      double woringWidht = MGDCurveAnalyse.ActualWidth;

      App.MGDWaveParaMsg.I32ExpoortTotalLength = (Int32)woringWidht;
      App.MGDWaveParaMsg.I32EportViewLength = (Int32)eportWidth;
      App.MGDWaveParaMsg.I32ExportOffset = (Int32)startloc;

    }
  }
}

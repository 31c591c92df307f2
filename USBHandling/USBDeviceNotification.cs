using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Diagnostics;
using System.Threading;

namespace USBHandling
{
  /// <summary>
  /// this class uses WMI to be notified once a specific USB Device connected or disconnected
  /// this class is singleton
  /// </summary>
  public class USBDeviceNotification : IDisposable
  {
    ManagementEventWatcher m_MgmWatcher;
    int m_iVendorID = 0;
    int m_iProductID = 0;
    static private USBDeviceNotification m_theInstance = null;
    //the event delegate
    public delegate void Notify(bool blnConnected);
    //no accessor -> in intellisense not visible
    private Notify m_Notify;

    #region Constructor
    private USBDeviceNotification()
    {
      
    }
    #endregion

    #region Instance
    //call USBDeviceNotification.Instance then you got a reference to
    //the single instance of USBDeviceNotification
    public static USBDeviceNotification Instance
    {
      get
      {
        // The null check is not locked, so two threads reading Instance at the same time could
        // each construct an instance.
        if (m_theInstance == null)
        {
          m_theInstance = new USBDeviceNotification();
        }
        //Returns the desired instance of USBDeviceNotification
        return m_theInstance;
      }
    }
    #endregion

    #region Events
    /// <summary>
    /// This Event is triggered once the USBDevice specified through
    /// iVendorID and iProductID is connected or disconnected
    /// </summary>
    public event Notify OnNotify
    {
        add
        {
          Notify oldEvent;
          Notify newEvent = m_Notify;

          // ensure that an OnNotify event was not switched out by another thread
          do
          {
            oldEvent = newEvent;
            Notify comboEvent = (Notify)Delegate.Combine(oldEvent, value);
            newEvent = Interlocked.CompareExchange<Notify>(ref m_Notify, comboEvent, oldEvent);
          } while (newEvent != oldEvent);
        }
        remove
        {
          Notify oldEvent;
          Notify newEvent = m_Notify;

          // ensure that an OnNotify event was not switched out by another thread
          do
          {
            oldEvent = newEvent;
            Notify removeEvent = (Notify)Delegate.Remove(oldEvent, value);
            newEvent = Interlocked.CompareExchange<Notify>(ref m_Notify, removeEvent, oldEvent);
          } while (newEvent != oldEvent);
        }
    }
    #endregion

    #region private methods
    private bool isConnected(int iVendorID, int iProductID)
    {
      int iID;
      int iPID;
      ManagementObjectCollection usbDevices;
      using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_USBHub"))
      {
        usbDevices = searcher.Get();
      }
      foreach (ManagementBaseObject item in usbDevices)
      {
        Trace.WriteLine(string.Format("Detected Win32_USBHub: {0:s}", item.ToString()));
        // Hub entries are scanned with '&' after the vendor number and '\\' after the product
        // number.
        if (getVendorAndProductID(item.ToString(), out iID, out iPID, '&', '\\'))
        {
          if (iVendorID == iID && iProductID == iPID)
          {
            // The collection is disposed on both exit paths because it holds WMI objects beyond
            // the searcher's using block.
            usbDevices.Dispose();
            return true;
          }
        }
      }
      usbDevices.Dispose();
      return false;
    }
    /// <summary>
    /// start
    /// This method starts the USBDeviceNotification
    /// </summary>
    /// <param name="iVendorID"></param>
    /// <param name="iProductID"></param>
    public void start(int iVendorID, int iProductID)
    {
      m_iVendorID = iVendorID;
      m_iProductID = iProductID;
      //Our sample USBDeviceNotification must only work in MTA mode -> we do all of our stuff inside a new thread
      Thread startThread = new Thread(new ThreadStart(startMTAThreaded));
      startThread.Name = "start USB Notify";
      startThread.SetApartmentState(ApartmentState.MTA);
      startThread.Start();
      // Only subscribers attached before start are told that the device is already present.
      if (isConnected(iVendorID, iProductID) && m_Notify != null)
      {
        //USB Device with m_iVendorID and m_iProductID is already connected
        m_Notify.BeginInvoke(true,null,null);
      }
    }
    /// <summary>
    ///  Stops the USBDeviceNotification by removing event
    /// </summary>
    public void stop()
    {
      if (m_MgmWatcher == null)
      {
        return;
      }
      try
      {
        // Detaching the handler first stops events from arriving while the watcher shuts down.
        m_MgmWatcher.EventArrived -= new EventArrivedEventHandler(UsbEventArrived);
        m_MgmWatcher.Stop();
        m_MgmWatcher.Dispose();
        m_MgmWatcher = null;
      }
      catch (Exception) { }
    }

    /// <summary>
    /// getVendorAndProductID
    /// This method splits the [VendorID, ProductID] from strInformation
    /// </summary>
    /// <param name="strInformation"></param>
    /// <param name="iVendorID"></param>
    /// <param name="iProductID"></param>
    /// <returns></returns>
    private bool getVendorAndProductID(string strInformation, out int iVendorID, out int iProductID)
    {
      iVendorID = 0;
      iProductID = 0;
      // Win32_USBControllerDevice paths name the device as Win32_USBHub does, e.g.
      // USB\\VID_0403&PID_6001\\..., so they are scanned with '&' and '\\' as well.
      return getVendorAndProductID(strInformation,out iVendorID,out iProductID,'&','\\');
    }
    private bool getVendorAndProductID(string strInformation, out int iVendorID, out int iProductID, char cFirstSeparator, char cSecondSeparator)
    {
      iVendorID = 0;
      iProductID = 0;
      // Expects text such as "...VID_xxxx<sep>PID_yyyy<sep>..." with both numbers in hex; the
      // separators differ by caller.
      int iPosOfInstance = strInformation.IndexOf("VID_");
      if (iPosOfInstance < 0)
      {
          return false;
      }
      // Skips the four characters of "VID_" so the substring starts at the first hex digit.
      iPosOfInstance += 4;      
      int iPosOfStopElement = strInformation.IndexOf(cFirstSeparator,iPosOfInstance);
      if (iPosOfInstance > 0 && iPosOfStopElement > 0)
      {
          try
          {
              // For a Vendor text of "046D" followed by the separator this parses to 0x046D =
              // 1133; an empty or non-hex span makes Parse throw and the method returns false.
              iVendorID = int.Parse(strInformation.Substring(iPosOfInstance, iPosOfStopElement - iPosOfInstance), System.Globalization.NumberStyles.HexNumber);
          }
          catch
          {
              return false;
          }
      }
      else
      {
          return false;
      }
      // PID_ is searched from the start of the string, not after the vendor number, so its
      // position is independent of the VID_ match.
      iPosOfInstance = strInformation.IndexOf("PID_");
      if (iPosOfInstance < 0)
      {
          return false;
      }
      iPosOfInstance += 4;
      iPosOfStopElement = strInformation.IndexOf(cSecondSeparator, iPosOfInstance);
      if (iPosOfInstance > 0 && iPosOfStopElement > 0)
      {
          try
          {
              iProductID = int.Parse(strInformation.Substring(iPosOfInstance, iPosOfStopElement - iPosOfInstance), System.Globalization.NumberStyles.HexNumber);
              return true;
          }
          catch
          {
              return false;
          }
      }
      return false;
    }

    /// <summary>
    /// UsbEventArrived
    /// This method is the handler for USB Events
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UsbEventArrived(object sender, EventArrivedEventArgs e)
    {
      bool bFoundDevice = false;
      
      // The event's TargetInstance is a Win32_USBControllerDevice association; its Dependent
      // property is the path of the attached device, which carries the VID_ and PID_ text.
      ManagementBaseObject mo = (ManagementBaseObject)e.NewEvent["TargetInstance"];
      int iEventProductID;
      int iEventVendorID;
      // Events for other devices still fall through to the lookup below, but bFoundDevice stays
      // false so only the trace line is written.
      if (getVendorAndProductID(mo["Dependent"].ToString(), out iEventVendorID,out iEventProductID))
      {
        if (iEventVendorID == m_iVendorID && iEventProductID == m_iProductID)
        {
          bFoundDevice = true;
          
        }
      }
     
      using (ManagementObject dependent = new ManagementObject(mo["Dependent"].ToString()))
      {
        try
        {
          // Get throws once the dependent device no longer exists, so an exception here is what
          // classifies the event as a disconnect rather than a connect.
          dependent.Get();

          if (bFoundDevice&&m_Notify!=null)
          {
            // Connect is raised synchronously on the WMI event thread, while disconnect below is
            // queued with BeginInvoke.
            m_Notify(true);
          }
          Trace.WriteLine("USB Device Connected");
        }
        catch (Exception)
        {
          if (bFoundDevice && m_Notify != null)
          {
            m_Notify.BeginInvoke(false,null,null);
          }
          Trace.WriteLine("USB Device Disconnected");
        }
      }
    }
    /// <summary>
    /// startMTAThreaded
    /// This method initializes the ManagementEventWatcher
    /// must be runned inside a MTA
    /// </summary>
    private void startMTAThreaded()
    {
      try
      {
        WqlEventQuery query = new WqlEventQuery();
        query.EventClassName = "__InstanceOperationEvent";
        // WMI polls for instance changes every 3 seconds, so a plug or unplug can be reported up
        // to that long after it happens.
        query.WithinInterval = new TimeSpan(0, 0, 3);
        query.Condition = "TargetInstance ISA 'Win32_USBControllerDevice' ";
        m_MgmWatcher = new ManagementEventWatcher(query);
        m_MgmWatcher.EventArrived += new EventArrivedEventHandler(UsbEventArrived);
        //start listen on usb events EventArrived is called on new event!
        m_MgmWatcher.Start();
      }
      //Catch_All since the watcher in MTA throws a COMException
      catch (Exception)
      {
        //an error occurred within the WMI
        stop();
      }
    }
    #endregion

    /// <summary>
    /// Dispose this instance by calling USBDeviceNotification.stop()
    /// </summary>
    public void Dispose()
    {
      stop();
    }
  }
}

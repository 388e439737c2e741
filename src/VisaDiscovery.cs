using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Agilent.TMFramework.InstrumentIO.Configuration
{
	#region VisaDiscovery class

    /// <summary>
    /// This class provides methods to detect and identify instruments on VISA-supported interfaces.
    /// </summary>
    /// <remarks>
    /// <h4><b>Overview</b></h4>
    /// This class provides instrument discovery (detect and identify) functionality.
    /// Specifically, this class detects instruments using VISA-supported interfaces such 
    /// as GPIB, VXI, serial, ENET-Serial, GPIB-VXI, and LAN. Provided the detected 
    /// instruments respond to the SCPI <b>*IDN?</b> query, this class also "identifies"
    /// them. That is, the SCPI answer string is retrieved for each detected instrument.
    /// <h4><b>Using This Class</b></h4>
    /// The following code sequence shows how to use this class:
    /// <p>
    /// <code>VisaDiscovery vd = new VisaDiscovery();</code><br/>
    /// <code>InstrResource [] ir = vd.DetectInstruments("?*");</code><br/>
    /// <code>string [] answers = vd.IdentifyIntruments(resourceNames);</code>
    /// </p>
    /// Note that some instruments may hang or crash during the identification
    /// stage, so it is best to run this operation out-of-proc using a Remote Agent
    /// if you are concerned about these instruments. Alternatively, it is always
    /// possible to simply omit the identification step. Probably more safe though
    /// less efficient.
    /// </remarks>
    internal class VisaDiscovery : IDisposable
    {
		#region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaDiscovery"/> class.
        /// </summary>
        /// <exception cref="VisaException">
        /// The VISA Resource Manager is not installed or failed to initialize.
        /// </exception>
        /// <remarks>
        /// This constructor automatically instantiates and uses the VISA Resource Manager.
        /// </remarks>
        public VisaDiscovery() 
		{
            // Initialize the trace switch.
            if (s_traceSwitch == null)
                s_traceSwitch = new TraceSwitch("InstrumentExplorerControlSwitch", "Tracing Switch for Agilent Instrument Explorer Control");

            int status = VisaInteropUtil.VI_SUCCESS;

            // Try to open a sesion with the default resource manager.
            try
            {
                // viOpenDefaultRM can throw before any VISA call succeeds. The two catch blocks
                // turn a missing entry point or a missing DLL into typed exceptions whose messages
                // come from resources.
                status = VisaInterop.viOpenDefaultRM(ref m_defRM);
            }
            catch (EntryPointNotFoundException e)
            {
                // We need to be using the IO Libraries, not old version of VISA that the VTL Lite installed.
                string message = string.Format("{0}\n\n{1}", e.Message, 
                    ResMgr.GetString("Discovery_VisaNewerVersionRequired"));
                throw new VisaNewerVersionRequiredException(message);
            }
            catch (DllNotFoundException e)
            {
                // The IO Libraries are not installed.  Display a message to that effect.
                string message = string.Format("{0}\n\n{1}", e.Message,
                    ResMgr.GetString("Discovery_VisaNotFound"));
                throw new VisaNotInstalledException(message);
            }

            // If the open fails, the constructor throws, so callers never receive an instance. The
            // finalizer still runs, and Dispose closes m_defRM only if it is not VI_NULL.
            if (VisaInteropUtil.Failed(status))
            {
                string desc = VisaInteropUtil.GetStatusDescription(m_defRM, status);
                string message = ResMgr.GetString("Discovery_OpenDefaultRmFailed") + "\n\n" + desc;
                throw new VisaException((VisaStatus)status, message);
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="VisaDiscovery"/> class.
        /// </summary>
        ~VisaDiscovery() 
        {
            // Do not re-create dispose.  Just call the dispose with false.
            Dispose(false);
        }

		#endregion	// Constructors and Destructor


		#region IDisposable Members

        /// <summary>
        /// Disposes of unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is suppressed, so viClose is not called
            // again from the finalizer thread.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of unmanaged resources.
        /// </summary>
        /// <param name='disposing'>Indicates whether we are actually disposing or finalizing.</param>
        protected virtual void Dispose(bool disposing) 
		{
            // Nothing to do if already disposed.
            if(m_disposed)
				return;

            // This guard and the reset to VI_NULL mean the resource manager is closed at most
            // once, even when Dispose and the finalizer both run.
            if (m_defRM != VisaInteropUtil.VI_NULL)
            {
                VisaInterop.viClose(m_defRM);
                m_defRM = VisaInteropUtil.VI_NULL;
            }

            m_disposed = true;
        }

		#endregion	// IDisposable Members

		
		#region Data

        // We don't want the default buffer sizes to be too large, because that would
        // equate to a potentially bad use of memory and thrashing memory.
        // Optimized default values for the buffer sizes:
        private const int s_bufSize = 256;

        // Access mode used when opening instrument sessions.
        private const int s_noLock = 0;


		// Instance variables:
		private	int m_defRM;

        // Tracing
        private static TraceSwitch s_traceSwitch;


		// Object lifetime/ownership
		private	bool m_disposed = false;

        // Cancellation and timeout
        private bool m_cancelled = false;
        /// <summary>
        /// The default of 2000 ms is the VISA open timeout for every session this class opens. It
        /// is not validated, so any int is passed straight to viOpen.
        /// </summary>
        private int m_timeout = 2000;

		#endregion	// Data


		#region Public Methods

        /// <summary>
        /// Occurs when the discovery or identification process makes progress that the client needs to know about.
        /// </summary>
        /// <remarks>
        /// This event occurs during the execution of both <b>DetectInstruments</b> and
        /// <b>IdentifyIntruments</b> methods. For <b>DetectInstruments</b>, the client
        /// can rely on seeing the first <see cref="ProgressUpdateEventArgs"/> with a
        /// <see cref="ProgressUpdateEventArgs.PercentComplete">PercentComplete</see> value of 5,
        /// and, unless the detection is cancelled, a final event with its
        /// <see cref="ProgressUpdateEventArgs.PercentComplete">PercentComplete</see>
        /// value set to 100.
        /// </remarks>
		public event ProgressUpdateEventHandler Progress;


        /// <summary>
        /// Gets or sets the VISA-style open timeout value to be used when accessing an instrument.
        /// </summary>
        /// <value><para>
        /// An integer value specifying the timeout configured.
        /// </para><para>
        /// <b>Default Value</b>: 2000 milliseconds.
        /// </para></value>
        public int Timeout
		{
			get 
			{
				return m_timeout;
			}
			set 
			{
				m_timeout = value;
			}
		}


        /// <summary>
        /// Cancels pending or current instrument discovery or identification.
        /// </summary>
        /// <remarks>
        /// This method requests that the discovery or identification process 
        /// cancel as soon as reasonably possible.  Often the cancel must wait for
        /// the current instrument operation to timeout.
        /// <para>
        /// This method does not throw an exception if the discovery or 
        /// identification was not able to be cancelled.
        /// </para>
        /// </remarks>
		public void Cancel()
		{
			// Cancel only sets the flag. Work stops at the next flag check, so a blocking VISA
			// call has to finish or time out first. Each public operation clears the flag when it
			// starts.
			m_cancelled = true;
		}


        /// <summary>
        /// Detects instruments on all VISA-accessible I/O interfaces, according to the specified 
        /// search criteria.
        /// </summary>
        /// <param name="searchExpr">
        /// A regular expression identifying the subset of resources to discover. For exampe, the 
        /// search expression '?*' results in the discovery of all instruments.
        /// </param>
        /// <returns>
        /// An array of instrument resource descriptors identifying all detected instruments.
        /// </returns>
        /// <exception cref="System.ObjectDisposedException">
        /// If <b>Dispose</b> method has already been called.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If the specified search expression is <see langword="null"/>.
        /// </exception>
        /// <exception cref="VisaException">
        /// If the underlying VISA system indicates any other failure condition.
        /// </exception>
        /// <remarks>
        /// This operation detects and returns an <see cref="InstrResource"/> for each
        /// instrument found on the system that matches the specified resource search 
        /// expression. If you want to discover all instruments on your system, specify
        /// search expression as '?*' The VISA specification details how to build more 
        /// complex search expressions.
        /// </remarks>
        public InstrResource [] DetectInstruments(string searchExpr) 
		{
			if(m_disposed)
				throw new ObjectDisposedException(GetType().ToString());
			
			if(searchExpr == null) 
				throw new ArgumentNullException("searchExpr");


            // Each call clears any earlier Cancel, so a Cancel made before this call starts has no
            // effect.
            m_cancelled = false;


            ArrayList instrResources = new ArrayList();
            int resourceSession = VisaInteropUtil.VI_NULL; 
			try 
			{
			    // We are going to report progress that is an estimation of the amount
			    // of work we still have left to do.  Here's the rough breakdown of the
			    // work to be done:
			    //   5% is for getting the list of instruments
			    //  95% growing linearly is for characterizing each instrument.
			    double percentComplete = 5.0;
    			
				// Find out how many resources the find match.
                int numInstruments = 0;
				// This same buffer receives the first name from viFindRsrc and then each name from
				// viFindNext. It is sized by s_bufSize, so names are expected to fit in 256
				// characters.
				StringBuilder buf = new StringBuilder(s_bufSize);

                string progressUpdate = ResMgr.GetString("Discovery_QueryRmProgressUpdate");
                OnProgressEvent(progressUpdate, (int)percentComplete);
                // The sleep blocks the calling thread for 100 ms so that the first 5% update can
                // be shown before viFindRsrc blocks.
                Thread.Sleep(100); // Give the event time to hit the Progress bar.
                
                // Now actually find the resources.
                int status = VisaInterop.viFindRsrc(m_defRM, searchExpr, ref resourceSession, ref numInstruments, buf);

                if(VisaInteropUtil.Succeeded(status))
                {
                    // Keep track of all the resource names we've seen before, so we don't 
                    // get caught in a circular reference loop.
                    StringDictionary resourceNames = new StringDictionary();
                    
                    // Keep a master list of all the instrument resource descriptions, so we can
                    // query for more details on each one, but don't have to do that step unless
                    // the caller really wants it.
                    ArrayList instrResourceNames = new ArrayList(30);

                    // Handle the first instrument.
                    string instrResourceName = buf.ToString();
                    // StringDictionary.Add throws on a duplicate key. That is why the later names
                    // are checked with ContainsKey before they are added.
                    resourceNames.Add(instrResourceName, null);
                    instrResourceNames.Add(instrResourceName);
                    if(s_traceSwitch.TraceInfo) Trace.WriteLine("Detected instrument at " + instrResourceName);
                    
                    // Report our progress so far.
                    progressUpdate = ResMgr.GetString("Discovery_FoundResourceProgressUpdate");
                    string progressMessage = string.Format(progressUpdate, instrResourceName);

                    // Each instrument found consumes about two steps of our progress bar.  And there are 
                    // some number of additional steps that need to be taken at the end to identify
                    // each instrument.  We'll use this split to just use one tick per step of the
                    // process.
                    double percentageEach = (100.0 - percentComplete)/ Math.Max(numInstruments * 2, 1); 
                    // This share covers the first resource, which viFindRsrc returned directly in
                    // buf rather than through viFindNext.
                    percentComplete += percentageEach;
                    OnProgressEvent(progressMessage, (int)percentComplete);

                    //
                    // While we already know that there is at least one instrument, we
                    // didn't really get the count of instruments that are available,
                    // just the return code indicated that there is at least one.
                    // So keep tabs on how many we see until the number meets or exceeds
                    // the count that we initially obtained back.
                    //
                    for(int i = 1; i < numInstruments; i++)
                    {
                        // A cancel during the find loop returns an empty array, because
                        // descriptors are only built in the later loop. The finally block still
                        // closes the find session, but the 100% event is not raised.
                        if (m_cancelled)
                            return (InstrResource [])instrResources.ToArray(typeof(InstrResource));

                        // Find out about the next instrument.
                        status = VisaInterop.viFindNext(resourceSession, buf);
                        // A failed viFindNext ends the search quietly and keeps the names already
                        // collected, rather than throwing.
                        if(VisaInteropUtil.Failed(status))
                            break;
                                                   
                        // The VISA specification has a tendency to return the same instr resources multiple
                        // times.  Prevent this!  (Note that we're using the resource name as a key
                        // because it is a data type known to VISA.) 
                        instrResourceName = buf.ToString();
                        // VISA may return the same resource more than once. Only the first copy is
                        // kept, so each descriptor is built and each session opened only once per
                        // name.
                        if(resourceNames.ContainsKey(instrResourceName) == false)
                        {
                            resourceNames.Add(instrResourceName, null);
                            instrResourceNames.Add(instrResourceName);
                        }
                        if(s_traceSwitch.TraceInfo) Trace.WriteLine("Detected instrument at " + instrResourceName);
                        
                        // Report our progress so far.
                        progressMessage = string.Format(progressUpdate, instrResourceName);
                        percentComplete += percentageEach;
                        OnProgressEvent(progressMessage, (int)percentComplete);
                    }

                    // Sort by alphebetized resource names.
                    instrResourceNames.Sort(new VisaResourceNameComparer());

                    // Now that we have all the resources, create descriptors for them and
                    // also find out a little more about them.
                    foreach(string resourceName in instrResourceNames)
                    {
                        // A cancel here returns only the descriptors built so far. The 100% event
                        // is skipped, which matches the Progress remarks saying a cancelled
                        // detection may not reach 100.
                        if (m_cancelled)
                            return (InstrResource [])instrResources.ToArray(typeof(InstrResource));

                        // Create the specific resource descriptor for this instrument.
                        InstrResource instrResource = CreateInstrResource(m_defRM, resourceName);
                        instrResources.Add(instrResource);

                        // Change the progress update message to reflect what we are doing.
                        // We don't have any way to know how long this is going to take...
                        progressUpdate = ResMgr.GetString("Discovery_QueryAttrProgressUpdate");
                        progressMessage = string.Format(progressUpdate, resourceName);

                        percentComplete += percentageEach;
                        OnProgressEvent(progressMessage, (int)percentComplete);
                    }

                }
                else if(status != VisaInteropUtil.VI_ERROR_RSRC_NFOUND) // No instruments were detected.
                {
                    string desc = VisaInteropUtil.GetStatusDescription(m_defRM, status);
                    throw new VisaException((VisaStatus)status, desc);
                }
			}
			finally
			{
				// The find session is closed on every path, including cancel and exception. The
				// resource manager session itself stays open until Dispose.
				if(resourceSession != VisaInteropUtil.VI_NULL)
					VisaInterop.viClose(resourceSession);
			}

            // This is reached only when the search was not cancelled, so the final event always
            // reports exactly 100.
            OnProgressEvent(ResMgr.GetString("Discovery_DetectCompleteProgressUpdate"), 100);

			return (InstrResource [])instrResources.ToArray(typeof(InstrResource));
		}


        /// <summary>
        /// Attempt to identify instruments by querying them with the SCPI <b>*IDN?</b> command.
        /// </summary>
        /// <param name="resourceNames">
        /// The collection of resource descriptors identifying instruments to identify.
        /// </param>
        /// <returns>
        /// An array of strings containing the response to the SCPI <b>*IDN?</b> query from each
        /// instrument, if any: each array element corresponds to the SCPI response from the
        /// instrument identified at the same array index in <paramref name="resourceNames"/>.
        /// </returns>
        /// <exception cref="System.ObjectDisposedException">
        /// If <b>Dispose</b> method has already been called.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="resourceNames"/> is <see langword="null"/>.
        /// </exception>
        /// <remarks>
        /// This method attempts to identify the indicated instruments. That is, for each
        /// resource descriptor in <paramref name="resourceNames"/>, this method attempts
        /// to open an interface to the corresponding instrument and query it using the
        /// SCPI <b>*IDN?</b> command. The results of each <b>*IDN?</b> query are copied
        /// into the string array, using the same index as in <paramref name="resourceNames"/>
        /// to identify each instrument. If a response is not received from an instrument,
        /// the array element for that instrument will be <b>string.Empty</b>. 
        /// </remarks>
        /// <note type="caution">
        /// If your instruments don't respond correctly to the SCPI <b>*IDN?</b> query, a
        /// user experience of your application might hang, crash, or time out.  It would
        /// be wise to do this inside of a Remote Agent appdomain, and also to provide
        /// a way for the user to bypass this optional step.
        /// </note>
        public string[] IdentifyIntruments(string[] resourceNames)
		{
			if(m_disposed)
				throw new ObjectDisposedException(GetType().ToString());
			
			if(resourceNames == null)
				throw new ArgumentNullException("resourceNames");


            // A Cancel made before this point is discarded. IdentifyInstrument clears the flag
            // again for each instrument, so the loop checks it before each call as well as after.
            m_cancelled = false;


			int count = resourceNames.Length;
			string [] responses = new string[count];
			// Every element starts as string.Empty, so it is never null when the query fails or
			// the loop stops early.
			for(int i = 0; i < count; i++)
				responses[i] = string.Empty;

			// There is no reason to do anything but get the IDNs of the ones that
			// are not empty.  But we'll need to go through all the progress steps
			// anyway, because we have no way to prejudge what the user wants to do.
			try
			{
				for(int i = 0; i < count; i++)
				{
                    string resourceName = resourceNames[i];

                    string progressUpdate = ResMgr.GetString("Discovery_IdentifyProgressUpdate");
                    string progressMessage = string.Format(progressUpdate, resourceName);
                    // Progress is reported before the query, so the last instrument reports 100
                    // while it is still being queried. With 4 names the values are 25, 50, 75 and
                    // 100. Integer division truncates, so 3 names give 33, 66 and 100. A
                    // zero-length array skips the loop, so no division by zero happens.
                    OnProgressEvent(progressMessage, (((i+1) * 100) / count));

                    // A Cancel from the progress handler or made between instruments.
                    if(m_cancelled)
                        break;

					try
					{
                        responses[i] = IdentifyInstrument(resourceName);
					}
					catch(VisaException e)
					{
						// Timeouts and unsupported operations aren't considered
						// fatal to querying the others.
						const int VI_ERROR_TMO = unchecked((int)0xBFFF0015);
						const int VI_ERROR_NSUP_OPER = unchecked((int)0xBFFF0067);
						// Only timeouts and unsupported operations let the loop go on to the next
						// name. Any other VisaException leaves the loop; it is traced by the
						// outer catch, and the remaining elements stay string.Empty.
						if((int)e.ErrorCode != VI_ERROR_TMO
							&& (int)e.ErrorCode != VI_ERROR_NSUP_OPER)
							throw;
					}    

                    if(m_cancelled)
                        break;
				}
			}
			catch(VisaException e)
			{
				// Don't fail on something we can recover from... 
				if(s_traceSwitch.TraceError)
					Trace.WriteLine("IdentifyIntruments: " + e);
			}
			catch(Exception e)
			{
				// Just in case the instrument driver can raise other exceptions...
				if(s_traceSwitch.TraceError)
					Trace.WriteLine("IdentifyIntruments: " + e);
			}
			return responses;
		}


        /// <summary>
        /// Attempt to identify an instrument by querying it with the SCPI <b>*IDN?</b> command.
        /// </summary>
        /// <param name="resourceName">
        /// The resource descriptor identifying the instrument to identify.
        /// </param>
        /// <returns>
        /// A string containing the response to the SCPI <b>*IDN?</b> query, if any.
        /// </returns>
        /// <exception cref="System.ObjectDisposedException">
        /// If <b>Dispose</b> method has already been called.
        /// </exception>
        /// <remarks>
        /// This method attempts to identify the specified instrument. That is, for 
        /// the specified resource descriptor, this method attempts to open an interface to 
        /// the corresponding instrument and query it using the SCPI <b>*IDN?</b> command.
        /// The result of the <b>*IDN?</b> query is returned as the method return value, or
        /// if a response is not received from an instrument, a <b>string.Empty</b>. 
        /// </remarks>
        /// <note type="caution">
        /// If your instruments don't respond correctly to the SCPI <b>*IDN?</b> query, a
        /// user experience of your application might hang, crash, or time out.  It would
        /// be wise to do this inside of a Remote Agent appdomain, and also to provide
        /// a way for the user to bypass this optional step.
        /// </note>
		public string IdentifyInstrument(string resourceName)
		{
			if(m_disposed)
				throw new ObjectDisposedException(GetType().ToString());
			
			// A null or empty name returns string.Empty without opening a session. This is what
			// lets IdentifyIntruments pass blank entries straight through.
			if((resourceName == null) || (resourceName.Length == 0))
				return string.Empty;


			if(s_traceSwitch.TraceInfo)
                Trace.WriteLine("Attempting to identify " + resourceName);

            // A Cancel made before this call is discarded; IdentifyIntruments checks the flag
            // before each call, so a Cancel made between its instruments still stops it.
            m_cancelled = false;


            string response = string.Empty;
			int vi = VisaInteropUtil.VI_NULL; 
			try
			{
				// m_timeout is passed as the open timeout. Changing Timeout affects every session
				// opened afterwards, including those used to build descriptors during detection.
				int status = VisaInterop.viOpen(m_defRM, resourceName, s_noLock, m_timeout, ref vi);
				if(VisaInteropUtil.Failed(status))
				{
					string desc = VisaInteropUtil.GetStatusDescription(m_defRM, status);
					throw new VisaException((VisaStatus)status, desc);
				}

                // A cancel returns string.Empty, and the finally block still closes the session.
                if (m_cancelled)
                    return string.Empty;

				// Identify the instrument.  (This may have no effect / not be supported on some types of instruments, but that is okay.)
				int bytesWritten = 0;
				byte[] requestBuf = Encoding.ASCII.GetBytes("*IDN?\n");
				status = VisaInterop.viBufWrite(vi, requestBuf, requestBuf.Length, ref bytesWritten);
				if(VisaInteropUtil.Failed(status))
				{
					string desc = VisaInteropUtil.GetStatusDescription(vi, status);
					throw new VisaException((VisaStatus)status, desc);
				}

                if (m_cancelled)
                    return string.Empty;

				byte[] responseBuf = new byte[s_bufSize];
				int bytesRead = 0;
				// The read count is one less than the buffer so that a terminating null always
				// fits. At most 255 response bytes are kept, and anything beyond that is left
				// unread when the session is closed.
				status = VisaInterop.viRead(vi, responseBuf, s_bufSize - 1, ref bytesRead); // leave room for null
				if(VisaInteropUtil.Failed(status))
				{
					string desc = VisaInteropUtil.GetStatusDescription(vi, status);
					throw new VisaException((VisaStatus)status, desc);
				}

				// Only bytesRead bytes are decoded, so the extra byte and any unused space never
				// enter the string.
				response = Encoding.ASCII.GetString(responseBuf, 0, bytesRead);

				// Drop any trailing new-line or white space.
				response = response.TrimEnd( (char [])null );  // (This API requires the extra argument (null) to trim any whitespace.)
			}            
			finally
			{
				if(vi != VisaInteropUtil.VI_NULL)
					VisaInterop.viClose(vi);
			}

			return response;
		}


        /// <summary>
        /// Gets details about a specific instrument resource.
        /// </summary>
        /// <param name="instrResource">
        /// The instrument resource about which you would like to get detail.
        /// </param>
        /// <returns>
        /// A collection of the details about the specified instrument resource.
        /// </returns>
        /// <remarks>
        /// This method reads attribute values from the specified instrument and uses those
        /// to generate a collection of details about the resources available from the
        /// instrument. The method returns this collection of details to the caller.
        /// </remarks>
        public static NameValueCollection GetInstrResourceDetails(InstrResource instrResource)
        {
            NameValueCollection nameValues = new NameValueCollection();

            // A null argument yields an empty collection rather than an exception.
            if (instrResource == null)
                return nameValues;

            nameValues.Add(ResMgr.GetString("Discovery_DetailsIdnResponse"), instrResource.IdnResponse);

            // GPIB-VXI.
            if(instrResource is GpibVxiInstrResource)
            {
                GpibVxiInstrResource gpibVxi = instrResource as GpibVxiInstrResource;
                AddGpibVxiInstrDetails(gpibVxi, nameValues);
            }
            //GPIB
            else if(instrResource is GpibInstrResource)
            {
                GpibInstrResource gpib = instrResource as GpibInstrResource;
                AddGpibInstrDetails(gpib, nameValues);
            }
            else if(instrResource is VxiInstrResource)
            {
                VxiInstrResource vxi = instrResource as VxiInstrResource;
                AddVxiInstrDetails(vxi, nameValues);
            }
            else if(instrResource is TcpipInstrResource)
            {
                TcpipInstrResource tcpip = instrResource as TcpipInstrResource;
                AddTcpipInstrDetails(tcpip, nameValues);
            }
            else if(instrResource is AsrlInstrResource)
            {
                AsrlInstrResource asrl = instrResource as AsrlInstrResource;
                AddAsrlInstrDetails(asrl, nameValues);
            }
            else if(instrResource is UsbInstrResource)
            {
                UsbInstrResource usb = instrResource as UsbInstrResource;
                AddUsbInstrDetails(usb, nameValues);
            }

            return nameValues;
        }

		#endregion


        #region Private Methods

        
        private InstrResource CreateInstrResource(int viDefRM, string resource)
        {
            short intfType = -1;
            short intfNum = -1;

            // Find out what kind of resource this is and what is its interface type
            int status = VisaInterop.viParseRsrc(viDefRM, resource, ref intfType, ref intfNum);
            if(VisaInteropUtil.Failed(status))
            {
                string desc = VisaInteropUtil.GetStatusDescription(viDefRM, status);
                throw new VisaException((VisaStatus)status, desc);
            }


            // Delegate to the appropriate instrument at this point...
            InstrResource resourceInfo = null;
            // Interface types with no case leave resourceInfo null, and that null goes back to
            // DetectInstruments.
            switch(intfType)
            {
                case VisaInteropUtil.VI_INTF_GPIB:
                    resourceInfo = CreateGpibInstrResource(viDefRM, resource, intfType, intfNum);
                    break;

                case VisaInteropUtil.VI_INTF_GPIB_VXI:
                    resourceInfo = CreateGpibVxiInstrResource(viDefRM, resource, intfType, intfNum);
                    break;

                case VisaInteropUtil.VI_INTF_ASRL:
                    resourceInfo = CreateAsrlInstrResource(viDefRM, resource, intfType, intfNum);
                    break;

                case VisaInteropUtil.VI_INTF_TCPIP:
                    resourceInfo = CreateTcpipInstrResource(viDefRM, resource, intfType, intfNum);
                    break;

                case VisaInteropUtil.VI_INTF_VXI:
                    resourceInfo = CreateVxiInstrResource(viDefRM, resource, intfType, intfNum);
                    break;

                case VisaInteropUtil.VI_INTF_USB:
                    resourceInfo = CreateUsbInstrResource(viDefRM, resource, intfType, intfNum);
                    break;
            }


            return resourceInfo;
        }


        private AsrlInstrResource CreateAsrlInstrResource(int viDefRM, string resource, short interfaceType, int interfaceNumber)
        {
            AsrlInstrResource resourceInfo = new AsrlInstrResource(resource, interfaceType, interfaceNumber);

            int vi = VisaInteropUtil.VI_NULL; 
            try
            {
                // If the session cannot be opened, the descriptor is still returned with only its
                // name, type and number, so one unreachable instrument never aborts the detection.
                // The same pattern is used for every interface type.
                int status = VisaInterop.viOpen(viDefRM, resource, s_noLock, m_timeout, ref vi);
                if(VisaInteropUtil.Failed(status))
                    return resourceInfo;

                GetAliasAndExpandedResourceName(viDefRM, resourceInfo);
                GetInstrAttributes(vi, resourceInfo);
            }
            finally
            {
                if(vi != VisaInteropUtil.VI_NULL)
                    VisaInterop.viClose(vi);
            }

            return resourceInfo;
        }

        private GpibInstrResource CreateGpibInstrResource(int viDefRM, string resource, short interfaceType, int interfaceNumber)
        {
            GpibInstrResource resourceInfo = new GpibInstrResource(resource, interfaceType, interfaceNumber);

            int vi = VisaInteropUtil.VI_NULL; 
            try
            {
                int status = VisaInterop.viOpen(viDefRM, resource, s_noLock, m_timeout, ref vi);
                if(VisaInteropUtil.Failed(status))
                    return resourceInfo;

                GetAliasAndExpandedResourceName(viDefRM, resourceInfo);
                GetInstrAttributes(vi, resourceInfo);
                GetGpibInstrAttributes(vi, resourceInfo);
                // GPIB descriptors are also asked for LAN attributes. When those reads fail,
                // InterfaceProtocol keeps its default, and AddGpibInstrDetails shows the LAN rows
                // only if that value is not -1.
                GetTcpipInstrAttributes(vi, resourceInfo);
            }
            finally
            {
                if(vi != VisaInteropUtil.VI_NULL)
                    VisaInterop.viClose(vi);
            }

            return resourceInfo;
        }

        private GpibVxiInstrResource CreateGpibVxiInstrResource(int viDefRM, string resource, short interfaceType, int interfaceNumber)
        {
            GpibVxiInstrResource resourceInfo = new GpibVxiInstrResource(resource, interfaceType, interfaceNumber);

            int vi = VisaInteropUtil.VI_NULL; 
            try
            {
                int status = VisaInterop.viOpen(viDefRM, resource, s_noLock, m_timeout, ref vi);
                if(VisaInteropUtil.Failed(status))
                    return resourceInfo;

                short shortVal = 0;
                const int VI_ATTR_INTF_PARENT_NUM = 0x3FFF0101;
                // The parent interface number is read only here, because only GPIB-VXI descriptors
                // expose ParentInterfaceNumber.
                status = VisaInterop.viGetAttribute(vi, VI_ATTR_INTF_PARENT_NUM, ref shortVal);
                if(VisaInteropUtil.Succeeded(status))
                    resourceInfo.ParentInterfaceNumber = shortVal;

                GetAliasAndExpandedResourceName(viDefRM, resourceInfo);
                GetInstrAttributes(vi, resourceInfo);
                GetGpibInstrAttributes(vi, resourceInfo);
                GetVxiInstrAttributes(vi, resourceInfo);
            }
            finally
            {
                if(vi != VisaInteropUtil.VI_NULL)
                    VisaInterop.viClose(vi);
            }

            return resourceInfo;
        }

        private VxiInstrResource CreateVxiInstrResource(int viDefRM, string resource, short interfaceType, int interfaceNumber)
        {
            VxiInstrResource resourceInfo = new VxiInstrResource(resource, interfaceType, interfaceNumber);

            int vi = VisaInteropUtil.VI_NULL; 
            try
            {
                int status = VisaInterop.viOpen(viDefRM, resource, s_noLock, m_timeout, ref vi);
                if(VisaInteropUtil.Failed(status))
                    return resourceInfo;

                GetAliasAndExpandedResourceName(viDefRM, resourceInfo);
                GetInstrAttributes(vi, resourceInfo);
                GetVxiInstrAttributes(vi, resourceInfo);
            }
            finally
            {
                if(vi != VisaInteropUtil.VI_NULL)
                    VisaInterop.viClose(vi);
            }

            return resourceInfo;
        }

        private TcpipInstrResource CreateTcpipInstrResource(int viDefRM, string resource, short interfaceType, int interfaceNumber)
        {
            TcpipInstrResource resourceInfo = new TcpipInstrResource(resource, interfaceType, interfaceNumber);

            int vi = VisaInteropUtil.VI_NULL; 
            try
            {
                int status = VisaInterop.viOpen(viDefRM, resource, s_noLock, m_timeout, ref vi);
                if(VisaInteropUtil.Failed(status))
                    return resourceInfo;

                GetAliasAndExpandedResourceName(viDefRM, resourceInfo);
                GetInstrAttributes(vi, resourceInfo);
                GetTcpipInstrAttributes(vi, resourceInfo);
            }
            finally
            {
                if(vi != VisaInteropUtil.VI_NULL)
                    VisaInterop.viClose(vi);
            }

            return resourceInfo;
        }

        private UsbInstrResource CreateUsbInstrResource(int viDefRM, string resource, short interfaceType, int interfaceNumber)
        {
            UsbInstrResource resourceInfo = new UsbInstrResource(resource, interfaceType, interfaceNumber);

            int vi = VisaInteropUtil.VI_NULL; 
            try
            {
                int status = VisaInterop.viOpen(viDefRM, resource, s_noLock, m_timeout, ref vi);
                if(VisaInteropUtil.Failed(status))
                    return resourceInfo;

                GetAliasAndExpandedResourceName(viDefRM, resourceInfo);
                GetInstrAttributes(vi, resourceInfo);
                GetUsbInstrAttributes(vi, resourceInfo);
                GetTcpipInstrAttributes(vi, resourceInfo);
            }
            finally
            {
                if(vi != VisaInteropUtil.VI_NULL)
                    VisaInterop.viClose(vi);
            }

            return resourceInfo;
        }

        private void GetAliasAndExpandedResourceName(int viDefRM, InstrResource instr)
        {
            short intfType = 0;
            short intfNum = 0;
            // The class buffer holds 40 characters, and the name buffers hold s_bufSize.
            StringBuilder resourceClass = new StringBuilder(40);
            StringBuilder expandedName = new StringBuilder(s_bufSize); 
            StringBuilder alias = new StringBuilder(s_bufSize); 

            try
            {
                int ret = VisaInterop.viParseRsrcEx(viDefRM, instr.ResourceName, ref intfType, ref intfNum, resourceClass, expandedName, alias);
                // The result is accepted only if the call succeeds and the resource has an
                // alias. Otherwise the descriptor keeps the name that was found.
                if(VisaInteropUtil.Succeeded(ret) && alias.Length > 0)
                {
                    instr.ExpandedResourceName = expandedName.ToString();
                    instr.ResourceName = alias.ToString();
                    // AddInstrResourceDetails shows the expanded name row exactly when Alias is
                    // non-empty.
                    instr.Alias = instr.ResourceName;
                 }
            }
            catch(EntryPointNotFoundException e)
            {
                if(s_traceSwitch.TraceError) 
                    Trace.WriteLine("GetAliasAndExpandedResourceName: " + e);
            }
        }

        private void GetInstrAttributes(int vi, IInstrAttributes instrAttributes)
        {
            StringBuilder interfaceName = new StringBuilder(s_bufSize); 
            const int VI_ATTR_TULIP_INTF_NAME = unchecked((int)0x0FFF802C);
            int status = VisaInterop.viGetAttribute(vi, VI_ATTR_TULIP_INTF_NAME, interfaceName);
            if (VisaInteropUtil.Succeeded(status))
            {
                instrAttributes.TulipInterfaceName = interfaceName.ToString();
            }
        }

        private void GetGpibInstrAttributes(int vi, IGpibInstrAttributes gpib)
        {
            short shortVal = 0;
            const int VI_ATTR_GPIB_PRIMARY_ADDR = unchecked((int)0x3FFF0172);
            int status = VisaInterop.viGetAttribute(vi, VI_ATTR_GPIB_PRIMARY_ADDR, ref shortVal);
            if (VisaInteropUtil.Succeeded(status))
            {
                gpib.PrimaryAddress = shortVal;
            }

            const int VI_ATTR_GPIB_SECONDARY_ADDR = unchecked((int)0x3FFF0173);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_GPIB_SECONDARY_ADDR, ref shortVal);
            if (VisaInteropUtil.Succeeded(status))
            {
                gpib.SecondaryAddress = shortVal;
            }
        }
        
        private void GetVxiInstrAttributes(int vi, IVxiInstrAttributes vxi)
        {
            short shortVal = 0;
            const int VI_ATTR_MAINFRAME_LA = unchecked((int)0x3FFF0070); 
            int status = VisaInterop.viGetAttribute(vi, VI_ATTR_MAINFRAME_LA, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
                vxi.MainframeLogicalAddress = shortVal;

            const int VI_ATTR_VXI_LA = unchecked((int)0x3FFF00D5);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_VXI_LA, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
                vxi.LogicalAddress = shortVal;

            const int VI_ATTR_SLOT = unchecked((int)0x3FFF00E8);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_SLOT, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
                vxi.SlotNumber = shortVal;

            const int VI_ATTR_VXI_DEV_CLASS = unchecked((int)0x3FFF006C);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_VXI_DEV_CLASS, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
                vxi.DeviceClass = shortVal;

            vxi.ManufacturerName = string.Empty;
            int manfId = 0;
            const int VI_ATTR_MANF_ID = unchecked((int)0x3FFF00D9);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_MANF_ID, ref manfId);
            if(VisaInteropUtil.Succeeded(status))
                vxi.ManufacturerName = VxiDeviceDatabase.GetManufacturerName(manfId);

            StringBuilder buf = new StringBuilder(s_bufSize); 
            if(vxi.ManufacturerName == string.Empty)
            {
                const int VI_ATTR_MANF_NAME = unchecked((int)0xBFFF0072);
                status = VisaInterop.viGetAttribute(vi, VI_ATTR_MANF_NAME, buf);
                if(VisaInteropUtil.Succeeded(status))
                    vxi.ManufacturerName = buf.ToString();
            }

            const int VI_ATTR_MODEL_CODE = unchecked((int)0x3FFF00DF);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_MODEL_CODE, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
            {
                // The model lookup uses manfId, which stays 0 if reading the manufacturer ID
                // failed.
                VxiDeviceInfo deviceInfo = VxiDeviceDatabase.GetVxiDeviceInfo(manfId, shortVal);
                if(deviceInfo != null)
                {
                    vxi.ModelName = deviceInfo.Name.Trim();
                    vxi.ModelDescription = deviceInfo.Description;
                }
            }

            // The VISA-reported model name is a fallback for when the database gave no name. This
            // assumes ModelName starts out as string.Empty, because null would not equal it.
            if(vxi.ModelName == string.Empty)
            {
                buf = new StringBuilder(s_bufSize); 
                const int VI_ATTR_MODEL_NAME = unchecked((int)0xBFFF0077);
                status = VisaInterop.viGetAttribute(vi, VI_ATTR_MODEL_NAME, buf);
                if(VisaInteropUtil.Succeeded(status))
                    vxi.ModelName = buf.ToString();
            }
        }

        private void GetTcpipInstrAttributes(int vi, ITcpipInstrAttributes tcpip)
        {
            StringBuilder buf = new StringBuilder(s_bufSize); 
            const int VI_ATTR_TCPIP_HOSTNAME = unchecked((int)0xBFFF0196);
            int status = VisaInterop.viGetAttribute(vi, VI_ATTR_TCPIP_HOSTNAME, buf);
            if(VisaInteropUtil.Succeeded(status))
            {
                tcpip.HostName = buf.ToString();
            }

            const int VI_ATTR_TCPIP_ADDR = unchecked((int)0xBFFF0195);
            // The same buffer is reused for each string attribute. A failed read leaves the
            // earlier field unchanged, because assignment happens only on success.
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_TCPIP_ADDR, buf);
            if(VisaInteropUtil.Succeeded(status))
            {
                tcpip.IpAddress = buf.ToString();
            }

            const int VI_ATTR_TCPIP_DEVICE_NAME = unchecked((int)0xBFFF0199);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_TCPIP_DEVICE_NAME, buf);
            if(VisaInteropUtil.Succeeded(status))
            {
                tcpip.DeviceName = buf.ToString();
            }

            int intVal = 0;
            const int VI_ATTR_INTF_PROTOCOL = unchecked((int)0x0FFF001F);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_INTF_PROTOCOL, ref intVal);
            if(VisaInteropUtil.Succeeded(status))
            {
                tcpip.InterfaceProtocol = intVal;
            }


            short shortVal = 0;
            const int VI_ATTR_REMOTE_INTF_TYPE = unchecked((int)0x0FFF001C);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_REMOTE_INTF_TYPE, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
            {
                tcpip.RemoteInterfaceType = shortVal;
            }
        }

        private void GetUsbInstrAttributes(int vi, IUsbInstrAttributes usb)
        {
            // Get the Manufacturer ID.
            const int VI_ATTR_MANF_ID = unchecked((int)0x3FFF00D9);
            short shortVal = 0;
            int status = VisaInterop.viGetAttribute(vi, VI_ATTR_MANF_ID, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
            {
                usb.ManufacturerID = shortVal;
            }

            StringBuilder buf = new StringBuilder(s_bufSize); 
            // Get the Manufacturer name. 
            const int VI_ATTR_MANF_NAME = unchecked((int)0xBFFF0072);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_MANF_NAME, buf);
            if(VisaInteropUtil.Succeeded(status))
            {
                usb.ManufacturerName = buf.ToString();
            }

            // Get the Model Code.
            const int VI_ATTR_MODEL_CODE = unchecked((int)0x3FFF00DF);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_MODEL_CODE, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
            {
                usb.ModelCode = shortVal;
            }

            // Get the Model Name.
            buf = new StringBuilder(s_bufSize); 
            const int VI_ATTR_MODEL_NAME = unchecked((int)0xBFFF0077);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_MODEL_NAME, buf);
            if(VisaInteropUtil.Succeeded(status))
            {
                usb.ModelName = buf.ToString();
            }

            // Get the USB Serial Number.
            buf = new StringBuilder(s_bufSize); 
            const int VI_ATTR_USB_SERIAL_NUM = unchecked((int)0xBFFF01A0);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_USB_SERIAL_NUM, buf);
            if(VisaInteropUtil.Succeeded(status))
            {
                usb.UsbSerialNumber = buf.ToString();
            }

            // Get the USB interface number.
            const int VI_ATTR_USB_INTFC_NUM = unchecked((int)0x3FFF01A1);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_USB_INTFC_NUM, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
            {
                usb.UsbInterfaceNumber = shortVal;
            }

            // Get whether the device claims to be IEEE-4882 compliant.
            const int VI_ATTR_4882_COMPLIANT = unchecked((int)0x3FFF019F);
            status = VisaInterop.viGetAttribute(vi, VI_ATTR_4882_COMPLIANT, ref shortVal);
            if(VisaInteropUtil.Succeeded(status))
            {
                // 0 indicates false; anything else, true.
                usb.Is4882Compliant = shortVal != 0;
            }
        }

        private static void AddGpibInstrDetails(GpibInstrResource gpib, NameValueCollection details)
        {
            // Add in the normal instrument resource details.
            AddInstrResourceDetails(gpib, details);

            // Add the GPIB attribute details.
            AddGpibAttributeDetails(gpib, details);

            // If this instrument supports LAN, add the LAN details.
            if(gpib.InterfaceProtocol != -1)
            {
                AddAgIntfProtocolAttributeDetail(gpib, details);
                AddTcpipAttributeDetails(gpib, details);
            }
        }

        private static void AddGpibVxiInstrDetails(GpibVxiInstrResource gpibVxi, NameValueCollection details)
        {
            // Add in the normal instrument resource details.
            AddInstrResourceDetails(gpibVxi, details);

            // Add the VXI attribute details.
            AddVxiAttributeDetails(gpibVxi, details);

            // Add the GPIB attribute details.
            AddGpibAttributeDetails(gpibVxi, details);
        }

        private static void AddVxiInstrDetails(VxiInstrResource vxi, NameValueCollection details)
        {
            // Add in the normal instrument resource details.
            AddInstrResourceDetails(vxi, details);

            // Add the VXI attribute details.
            AddVxiAttributeDetails(vxi, details);
        }

        private static void AddTcpipInstrDetails(TcpipInstrResource tcpip, NameValueCollection details)
        {
            // Add in the normal instrument resource details.
            AddInstrResourceDetails(tcpip, details);

            // Add the LAN attribute details.
            AddTcpipAttributeDetails(tcpip, details);

            // Add the Agilent-specific interface protocol details.
            AddAgIntfProtocolAttributeDetail(tcpip, details);

            // Add the Agilent-specific remote interface protocol details.
            AddAgRemoteIntfAttributeDetail(tcpip, details);
        }

        private static void AddAsrlInstrDetails(AsrlInstrResource asrl, NameValueCollection details)
        {
            // Add in the normal instrument resource details.
            AddInstrResourceDetails(asrl, details);
        }

        private static void AddUsbInstrDetails(UsbInstrResource usb, NameValueCollection details)
        {
            // Add in the normal instrument resource details.
            AddInstrResourceDetails(usb, details);

            // Add the USB attribute details.
            AddUsbAttributeDetails(usb, details);
        }

        private static void AddInstrResourceDetails(InstrResource instr, NameValueCollection details)
        {
            details.Add(ResMgr.GetString("Discovery_DetailsResource"), instr.ResourceName);

            // Only show the expanded resource name if we did a VISA alias expansion.
            if (instr.Alias.Length > 0)
                details.Add(ResMgr.GetString("Discovery_ExpandedResourceName"), instr.ExpandedResourceName);
        }

        private static void AddGpibAttributeDetails(IGpibInstrAttributes gpib, NameValueCollection details)
        {
			// Primary Address
			string details_gpibPrimaryAddress = ResMgr.GetString("Discovery_Unknown");
			if(gpib.PrimaryAddress != -1)
				details_gpibPrimaryAddress = gpib.PrimaryAddress.ToString();
			details.Add(ResMgr.GetString("Discovery_DetailsPrimaryAddress"), details_gpibPrimaryAddress);
        	
			// Secondary Address
			string details_gpibSecondaryAddress;
			// A secondary address of -1 is shown as "none", not "unknown", because GPIB devices
			// often have no secondary address.
			if(gpib.SecondaryAddress == -1)
				details_gpibSecondaryAddress = ResMgr.GetString("Discovery_None");
			else
				details_gpibSecondaryAddress = gpib.SecondaryAddress.ToString();
			details.Add(ResMgr.GetString("Discovery_DetailsSecondaryAddress"), details_gpibSecondaryAddress);
        }

        private static void AddVxiAttributeDetails(IVxiInstrAttributes vxi, NameValueCollection details)
        {
			// Logical Address
			string details_logicalAddress = ResMgr.GetString("Discovery_Unknown");
			if(vxi.LogicalAddress != -1)
				details_logicalAddress = vxi.LogicalAddress.ToString();
			details.Add(ResMgr.GetString("Discovery_DetailsLogicalAddress"), details_logicalAddress);
        	
			// Slot Number
			string details_slotNumber = ResMgr.GetString("Discovery_Unknown");
			if(vxi.SlotNumber != -1)
				details_slotNumber = vxi.SlotNumber.ToString();
			details.Add(ResMgr.GetString("Discovery_DetailsSlotNumber"), details_slotNumber);
        	
			// Mainframe Logical Address
			string details_mainfLogicalAddress = ResMgr.GetString("Discovery_Unknown");
			if(vxi.MainframeLogicalAddress != -1)
				details_mainfLogicalAddress = vxi.MainframeLogicalAddress.ToString();
			details.Add(ResMgr.GetString("Discovery_DetailsMainframeLogicalAddress"), details_mainfLogicalAddress);
        	
			// Device Class
			details.Add(ResMgr.GetString("Discovery_DetailsDeviceClass"), GetVxiClassDescription(vxi.DeviceClass));

			// Manufacturer name
			details.Add(ResMgr.GetString("Discovery_DetailsManfName"), vxi.ManufacturerName);

			// Model name
			details.Add(ResMgr.GetString("Discovery_DetailsModelName"), vxi.ModelName);

			// Model description
			details.Add(ResMgr.GetString("Discovery_DetailsModelDesc"), vxi.ModelDescription);
        }

        private static void AddTcpipAttributeDetails(ITcpipInstrAttributes tcpip, NameValueCollection details)
        {
			// Host name
			details.Add(ResMgr.GetString("Discovery_DetailsHostname"), tcpip.HostName);
        	
			//IP Address
			details.Add(ResMgr.GetString("Discovery_DetailsIpAddress"), tcpip.IpAddress);

            //LAN Device Name 
            details.Add(ResMgr.GetString("Discovery_DetailsDeviceName"), tcpip.DeviceName);
        }

        private static void AddUsbAttributeDetails(IUsbInstrAttributes usb, NameValueCollection details)
        {
            details.Add(ResMgr.GetString("Discovery_DetailsManfName"), usb.ManufacturerName);
            details.Add(ResMgr.GetString("Discovery_DetailsModelName"), usb.ModelName);
            details.Add(ResMgr.GetString("Discovery_DetailsUsbSerialNumber"), usb.UsbSerialNumber);
            // UsbInterfaceNumber is always formatted, with no -1 check, unlike the GPIB and VXI
            // numbers.
            details.Add(ResMgr.GetString("Discovery_DetailsUsbInterfaceNumber"), usb.UsbInterfaceNumber.ToString());
        }

        private static void AddAgIntfProtocolAttributeDetail(ITcpipInstrAttributes tcpip, NameValueCollection details)
        {
			// LAN interface protocol.
			string protocol = ResMgr.GetString("Discovery_Unknown");
			// Only the protocol codes 3 and 2 are named. Any other value, including one that was
			// never read, is shown as unknown.
			if(tcpip.InterfaceProtocol == 3)
			    protocol = "SICL-LAN";  // Do not localize!
			else if(tcpip.InterfaceProtocol == 2)
				protocol = "VXI-11";  // Do not localize!
			details.Add(ResMgr.GetString("Discovery_DetailsInterfaceProtocol"), protocol);
        }

        private static void AddAgRemoteIntfAttributeDetail(ITcpipInstrAttributes tcpip, NameValueCollection details)
        {
			// Remote Interface protocol.
			string remote = ResMgr.GetString("Discovery_Unknown");
			if(tcpip.RemoteInterfaceType == VisaInteropUtil.VI_INTF_GPIB)
				remote = "GPIB";  // Do not localize!
			else if(tcpip.RemoteInterfaceType == VisaInteropUtil.VI_INTF_ASRL)
				remote = "ASRL";  // Do not localize!
			else if(tcpip.RemoteInterfaceType == VisaInteropUtil.VI_INTF_VXI)
				remote = "VXI";   // Do not localize!
			details.Add(ResMgr.GetString("Discovery_DetailsRemoteInterfaceType"), remote);
        }

        private static string GetVxiClassDescription(short deviceClass)
        {
            string description;
            // The class codes 0 to 4 map to resource strings, and anything else is shown as
            // unknown.
            switch(deviceClass) 
            {
                case 1:
                    description = ResMgr.GetString("Discovery_DetailsVxiClassExtended");
                    break;
                case 0:
                    description = ResMgr.GetString("Discovery_DetailsVxiClassMemory");
                    break;
                case 2:
                    description = ResMgr.GetString("Discovery_DetailsVxiClassMessage");
                    break;
                case 4:
                    description = ResMgr.GetString("Discovery_DetailsVxiClassOther");
                    break;
                case 3:
                    description = ResMgr.GetString("Discovery_DetailsVxiClassRegister");
                    break;
                default:
                    description = ResMgr.GetString("Discovery_Unknown");
                    break;
            }
            return description;
        }

        private void OnProgressEvent(string message, int percentComplete)
        {
            // With no subscribers, progress updates are dropped. Handlers run synchronously on the
            // thread doing the discovery, so a slow handler slows the search down.
            if(Progress == null)
                return;

            ProgressUpdateEventArgs e = new ProgressUpdateEventArgs(message, percentComplete);
            Progress(this, e);
        }

        #endregion
	}

	#endregion	// VisaDiscovery class
}

/*
 * Reads hospital, patient, order, appointment and movement data from one VistA site by running
 * command objects against a query session built in the constructor. Each read sets its parameters
 * on a command, runs Execute inside the session's RunClientAction, and on an exception whose
 * message holds the service-fault text checks the connection and tries once more. Simple list
 * reads go through GetResult, which advances a shared command from its Last position and returns
 * null once HasMore is false, so callers repeat the call until they get null. Reference lists such
 * as specialties, wards and movement types are loaded once per instance by CacheType before the
 * reads that use them. Movement and bed reads then attach wards and beds through one lookup per
 * IEN.
 */
namespace TORSATRA.VistaIntegration.Mdws
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using TORSATRA.Utils;
	using TORSATRA.VistaIntegration.Data;
	using TORSATRA.VistaIntegration.Data.WF;
	using TORSATRA.VistaIntegration.Mdws.Commands;
	using TORSATRA.VistaIntegration.Mdws.Commands.Concrete.EIS;
	using TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF;
	using TORSATRA.VistaIntegration.Mdws.Commands.EIS;
	using TORSATRA.VistaIntegration.Mdws.Commands.EVS;
	using TORSATRA.VistaIntegration.Mdws.Commands.WF;
	using TORSATRA.VistaIntegration.VistA;
	using Mdws2ORM;

	/// <summary>
	/// Keeps one command object per list type as a field, so parameters and paging positions set by
	/// one call are still in place at the next call on the same instance; single-record lookups
	/// create a fresh command each time instead. Exceptions without the service-fault text are
	/// rethrown by some members and only traced by others, which then return null.
	/// </summary>
	public class MdwsVistAQuery : IVistAQuery
	{
		/// <summary>
		/// Shared by every instance; the start and end messages of the longer reads go through it
		/// with the site name in front.
		/// </summary>
		private static readonly TorsatraLogger logger = new TorsatraLogger("MdwsVistAQuery:");

		private readonly MdwsVistASession session;

		/// <summary>
		/// Starting page size; the constructor copies it into BulkCount.
		/// </summary>
		private const int DEFAULT_BULK_COUNT = 1000;

		/// <summary>
		/// Copied into a command's MaxCount each time a read runs, so a new value takes effect on
		/// the next call. GetPatientMovementsForAdmission uses a twentieth of it: 1000 / 20 = 50,
		/// and any value below 20 gives 0 by integer division.
		/// </summary>
		public int BulkCount { get; set; }

		#region Commands
		/// <summary>
		/// These commands live as long as the instance. GetResult moves each one's From to its Last
		/// after every page, and GetRoomBeds keeps a SecondTimeCall flag on its command; nothing in
		/// this class resets either.
		/// </summary>
		private readonly ListHospitalLocationCommand hospitalLocationCommand = new ListHospitalLocationCommand();
		private readonly ListPatientCommand patientCommand = new ListPatientCommand();
		private readonly ListRoomBedCommand roomBedCommand = new ListRoomBedCommand();
		private readonly ListWardLocationCommand wardLocationCommand = new ListWardLocationCommand();
		private readonly ListNewPersonCommand newPersonCommand = new ListNewPersonCommand();
		private readonly ListFacilityTreatingSpecialtyCommand facilityTreatingSpecialtyCommand = new ListFacilityTreatingSpecialtyCommand();
		private readonly ListFacilityMovementTypeCommand facilityMovementTypeCommand = new ListFacilityMovementTypeCommand();
		private readonly ListOrderableItemCommand orderableItemCommand = new ListOrderableItemCommand();
		private readonly ListSpecialtyCommand specialtyCommand = new ListSpecialtyCommand();
		private readonly ListOrderStatusCommand orderStatusCommand = new ListOrderStatusCommand();
		private readonly Commands.Concrete.WF.ListOrdersCommand ordersFilterCommand = new Commands.Concrete.WF.ListOrdersCommand();
		private readonly ListPatientMovementCommand patientMovementCommand = new ListPatientMovementCommand();
		private readonly ListScheduledAdmissionCommand scheduledAdmissionCommand = new ListScheduledAdmissionCommand();
		private readonly ListMedicalCenterDivisionCommand medicalCenterDivisionCommand = new ListMedicalCenterDivisionCommand();
		/// <summary>
		/// Paged clinic-only appointment command; GetPatientAppointments uses it when no patient
		/// IEN is given, and the patient-and-clinic command on the next line otherwise.
		/// </summary>
		private readonly Commands.WF.ListPatientAppointmentFromClinicsCommand patAppFromClinics = new Commands.WF.ListPatientAppointmentFromClinicsCommand();
		private readonly Commands.Concrete.WF.ListPatientAppointmentFromClinicsAndPatientCommand patAppFromClinicsAndPatient = new Commands.Concrete.WF.ListPatientAppointmentFromClinicsAndPatientCommand();
		private readonly ListPatientMovementsByAdmissionCommand patientMovementsByAdmissionCommand = new ListPatientMovementsByAdmissionCommand();
		private readonly ListAdmittedPatientsCommand admittedPatientsCommand = new ListAdmittedPatientsCommand();
		private readonly ListPatientMovementIensCommand patientMovementIensCommand = new ListPatientMovementIensCommand();
		private readonly ListAdmittedPatientsForUpdateCommand admittedPatientsForUpdateCommand = new ListAdmittedPatientsForUpdateCommand();
		#endregion

		/// <summary>
		/// Every command runs against this session, and per-type caching is switched on and off on
		/// it; it is set only in the constructor.
		/// </summary>
		private ISession querySession;

		/// <summary>
		/// Order matters here: BulkCount is set before any read, the bed-hold check by site name is
		/// passed to the session factory along with the client and site, and InitCache can only run
		/// once querySession exists.
		/// </summary>
		public MdwsVistAQuery(MdwsVistASession session)
		{
			this.session = session;
			BulkCount = DEFAULT_BULK_COUNT;
			var isBedHold = VistasBedHoldSupported.IsBedHoldSupported(session.VistASite.Name);
			this.querySession = TorsatraSessionFactory.CreateSession(session.Client, isBedHold, session.VistASite);
			InitCache();
		}

		/// <summary>
		/// Returns the next page of a list command, or null once HasMore is false. Example with
		/// BulkCount 1000: the first call has an empty Last, skips the connection check and asks
		/// for up to 1000 rows; From then takes Last, and the next call checks the connection and
		/// continues from there.
		/// </summary>
		private IList<T> GetResult<T>(BaseListCommand<T> command, bool isCached = false) where T : class, new()
		{
			if (!command.HasMore) return null;

			// A non-empty Last means a page has already been read, so the connection is checked
			// before asking for the next one.
			if (!string.IsNullOrEmpty(command.Last))
			{
				this.session.RunClientAction(() => this.session.IsAlive());
			}

			command.MaxCount = BulkCount;
			// Unless the caller asks to keep it, caching for T is switched off while the page is
			// read and switched back on after a normal return; with isCached true the setting is
			// left as it is.
			if (!isCached)
			{
				querySession.SetCacheForType<T>(false);
			}

			IList<T> result = null;
			try
			{
				// The page reaches result through the lambda's assignment.
				this.session.RunClientAction(() => result = command.Execute(this.querySession));
			}
			catch (Exception e)
			{
				// Only a service fault, recognised by this message text, gets a connection check
				// and one retry. Any other exception is traced and passed on, so that a failed page
				// is not taken for the end of the list.
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					// The connection is checked first, then the command runs once more with its
					// parameters and From unchanged.
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = command.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						// A second fault only checks the connection again; nothing is rethrown and
						// result stays null, which is what gets returned.
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetResult - exception (second try)");
							Tracer.TraceException(e2);
							throw;
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetResult - exception");
					Tracer.TraceException(e);
					throw;
				}
			}

			// Runs after every path that does not throw, including two faults in a row, so the
			// next call starts from whatever Last the command holds now.
			command.From = command.Last;

			if (!isCached)
			{
				querySession.SetCacheForType<T>(true);
			}

			return result;
		}

		/// <summary>
		/// Sets the date window on the shared command and pages as above; the dates stay on the
		/// command for its later calls until they are set again.
		/// </summary>
		private IList<T> GetResult<T>(BaseListPeriodCommand<T> command, DateTime? startDate, DateTime? endDate, bool isCached = false) where T : class, new()
		{
			command.StartDate = startDate;
			command.EndDate = endDate;
			return GetResult(command, isCached);
		}

		/// <summary>
		/// Switches off session caching for appointments, movements, orders, order actions and
		/// scheduled admissions; every other type keeps the session's setting until a read changes
		/// it.
		/// </summary>
		private void InitCache()
		{
			querySession.SetCacheForType<PatientAppointment>(false);
			querySession.SetCacheForType<PatientMovement>(false);
			querySession.SetCacheForType<Order>(false);
			querySession.SetCacheForType<OrderAction>(false);
			querySession.SetCacheForType<ScheduledAdmission>(false);
		}

		/// <summary>
		/// Runs every page of a reference list against querySession once per instance, before the
		/// reads that depend on that list. It uses its own new command, so the field commands used
		/// by the public list reads keep their paging positions. Failures are traced and not
		/// rethrown.
		/// </summary>
		private void CacheType<T, V>(ref bool isCached) where T : BaseListCommand<V>, new() where V : class
		{
			if (isCached) return;

			// The flag is set before loading, so a load that fails is not tried again by this
			// instance.
			isCached = true;

			var command = new T {MaxCount = BulkCount};

			try
			{
				this.session.RunClientAction(() =>
				{
					// Each page's result is discarded; only what Execute does to querySession and
					// to the command's paging is kept. From follows Last so the loop ends when
					// HasMore turns false.
					while (command.HasMore)
					{
						command.Execute(querySession);
						command.From = command.Last;
					}
				});
			}
			catch (Exception e)
			{
				// Same fault handling as GetResult, except that nothing is rethrown here.
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						// The retry resumes from the command's current From, so pages read before
						// the fault are not asked for again.
						this.session.RunClientAction(() =>
						{
							while (command.HasMore)
							{
								command.Execute(querySession);
								command.From = command.Last;
							}
						});
					}
					catch (Exception e2)
					{
						// A second fault or any other error ends the load with whatever pages were
						// read; the flag stays set.
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery CacheType - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery CacheType - exception");
					Tracer.TraceException(e);
				}
			}
		}

		/// <summary>
		/// One flag per reference type, all false for a new instance, each paired with the loader
		/// below it.
		/// </summary>
		private bool isOrderStatusCached;
		private void CacheOrderStatus()
		{
			CacheType<ListOrderStatusCommand, OrderStatus>(ref isOrderStatusCached);
		}

		private bool isNewPersonCached;
		private void CacheNewPersons()
		{
			CacheType<ListNewPersonCommand, NewPerson>(ref isNewPersonCached);
		}

		private bool isTreatingSpecialtyCached;
		private void CacheTreatingSpecialty()
		{
			CacheType<ListFacilityTreatingSpecialtyCommand, FacilityTreatingSpecialty>(ref isTreatingSpecialtyCached);
		}

		private bool isTypeOfMovementCached;
		private void CacheTypeOfMovement()
		{
			CacheType<ListFacilityMovementTypeCommand, FacilityMovementType>(ref isTypeOfMovementCached);
		}

		private bool isWardLocationCached;
		private void CacheWardLocation()
		{
			// Specialties are loaded before ward locations whenever wards are.
			CacheSpecialty();
			CacheType<ListWardLocationCommand, WardLocation>(ref isWardLocationCached);
		}

		private bool isMedicalCenterDivisionCached;
		private void CacheMedicalCenterDivision()
		{
			CacheType<ListMedicalCenterDivisionCommand, MedicalCenterDivision>(ref isMedicalCenterDivisionCached);
		}

		private bool isSpecialtyCached;
		private void CacheSpecialty()
		{
			CacheType<ListSpecialtyCommand, Specialty>(ref isSpecialtyCached);
		}

		#region IVistAQuery Members

		/// <summary>
		/// Ward locations are loaded first, then hospital locations are paged through GetResult
		/// with caching for them switched off during each page.
		/// </summary>
		public IList<HospitalLocation> GetHospitalLocations()
		{
			CacheWardLocation();
			return GetResult(hospitalLocationCommand);
		}

		/// <summary>
		/// Pages ward locations with caching left as is, and marks them cached so a later
		/// CacheWardLocation does not start a separate full load through its own command.
		/// </summary>
		public IList<WardLocation> GetWardLocations()
		{
			CacheSpecialty();
			isWardLocationCached = true;
			return GetResult(wardLocationCommand, true);
		}

		/// <summary>
		/// Reads one ward by IEN with a new command each time; any failure is traced and gives
		/// null, so callers must cope with a missing ward. It runs once per ward IEN on every bed
		/// and movement resolved below.
		/// </summary>
		private WardLocation GetWardLocationByIen(string ien)
		{
			var command = new GetWardLocationCommand { Ien = ien };
			WardLocation result = null;
			try
			{
				this.session.RunClientAction(() => result = command.Execute(this.querySession));
			}
			catch (Exception e)
			{
				// Same retry as GetResult, but nothing is rethrown: every failure ends with result
				// null.
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = command.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetWardLocationByIen - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetWardLocationByIen - exception");
					Tracer.TraceException(e);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the room-bed list once per instance: the first successful call runs the command
		/// once and fills in wards, and any later call returns null, which ends a caller's loop the
		/// same way a paged list does. An exception without the fault text is rethrown before the
		/// flag is set, so the read can be tried again.
		/// </summary>
		public IList<RoomBed> GetRoomBeds()
		{
			if (roomBedCommand.SecondTimeCall) return null;

			roomBedCommand.MaxCount = BulkCount;
			roomBedCommand.Ien = null;
			List<RoomBed> result = null;
			try
			{
				this.session.RunClientAction(() => result = roomBedCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = roomBedCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetRoomBeds - exception (second try)");
							Tracer.TraceException(e2);
							throw;
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetRoomBeds - exception");
					Tracer.TraceException(e);
					throw;
				}
			}

			if (result != null && result.Count > 0)
			{
				// Wards are looked up by IEN, from the session cache when read already.
				foreach (var rb in result)
				{
					// A bed with no assignable ward IENs keeps Wards unset; for the rest, IENs
					// whose lookup gives null are skipped, so Wards can be shorter than
					// WardsWhichCanAssign.
					if (rb.WardsWhichCanAssign != null && rb.WardsWhichCanAssign.Count > 0)
					{
						rb.Wards = new List<WardLocation>();
						rb.WardsWhichCanAssign.ForEach(a =>
						{
							var w = GetWardLocationByIen(a);
							if (w != null)
							{
								rb.Wards.Add(w);
							}
						});
					}
				}
			}                        

			// Set once the read returns, including when it returned null or an empty list.
			roomBedCommand.SecondTimeCall = true;

			return result;
		}

		private RoomBed GetRoomBedByIen(string ien)
		{
			// This reuses the shared bed command and changes its MaxCount and Ien; GetRoomBeds sets
			// both back.
			roomBedCommand.MaxCount = 1;
			roomBedCommand.Ien = ien;
			List<RoomBed> result = null;
			try
			{
				this.session.RunClientAction(() => result = roomBedCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = roomBedCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetRoomBeds - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetRoomBeds - exception");
					Tracer.TraceException(e);
				}
			}

			// Only the first row counts; null or an empty list gives null.
			return result != null && result.Count > 0 ? result[0] : null;
		}

		/// <summary>
		/// Pages new persons within the optional date window; caching for them is switched off
		/// during each page.
		/// </summary>
		public IList<NewPerson> GetNewPersons(DateTime? startDate = null, DateTime? endDate = null)
		{
			return GetResult(newPersonCommand, startDate, endDate);
		}

		/// <summary>
		/// Reads patients in one command call with the date window, an optional single patient IEN,
		/// and the client and site handed to the command. Treating specialties are loaded first.
		/// Caching for Patient is off during the read and back on after a normal return. Non-fault
		/// errors are rethrown; two faults give null.
		/// </summary>
		public IList<Patient> GetPatients(DateTime? startDate = null, DateTime? endDate = null, string vistaPatientIen = null)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - MdwsVistaQuery: Start GetPatients", this.session.VistASite.Name);
			CacheTreatingSpecialty();

			patientCommand.StartTime = startDate;
			patientCommand.EndTime = endDate;
			patientCommand.MaxCount = this.BulkCount;
			patientCommand.Client = session.Client;
			patientCommand.VistaSite = session.VistASite;
			patientCommand.VistaPatientIen = vistaPatientIen;
			IList<Patient> result = null;

			querySession.SetCacheForType<Patient>(false);
			try
			{
				this.session.RunClientAction(() => result = patientCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = patientCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatients - exception (second try)");
							Tracer.TraceException(e2);
							throw;
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatients - exception");
					Tracer.TraceException(e);
					throw;
				}
			}

			querySession.SetCacheForType<Patient>(true);

			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - MdwsVistaQuery: End GetPatients", this.session.VistASite.Name);

			return result;
		}

		/// <summary>
		/// Reads one patient by IEN with a new command; any failure is traced and returns null.
		/// </summary>
		public Patient GetPatientByIen(string ien)
		{
			var command = new GetPatientCommand() { Ien = ien };
			Patient result = null;
			try
			{
				this.session.RunClientAction(() => result = command.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = command.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatientByIen - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatientByIen - exception");
					Tracer.TraceException(e);
				}
			}
			return result;
		}

		/// <summary>
		/// Reads patients for a set of SSNs in one call with a new command; no page size is set,
		/// and any failure is traced and returns null.
		/// </summary>
		public IList<Patient> GetPatients(IEnumerable<string> ssns)
		{
			var command = new ListPatientBySsnCommand() { SSNs = ssns };

			IList<Patient> result = null;
			try
			{
				this.session.RunClientAction(() => result = command.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = command.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatients - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatients - exception");
					Tracer.TraceException(e);
				}
			}

			return result;
		}

		/// <summary>
		/// Reads admitted patients in one call on the shared command after loading treating
		/// specialties; caching for Patient is switched off first. Any failure is traced and
		/// returns null.
		/// </summary>
		public IList<Patient> GetAdmittedPatientsForUpdate()
		{
			CacheTreatingSpecialty();

			admittedPatientsForUpdateCommand.MaxCount = BulkCount;
			IList<Patient> result = null;

			querySession.SetCacheForType<Patient>(false);
			try
			{
				this.session.RunClientAction(() => result = admittedPatientsForUpdateCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = admittedPatientsForUpdateCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetAdmittedPatientsForUpdate - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetAdmittedPatientsForUpdate - exception");
					Tracer.TraceException(e);
				}
			}

			return result;
		}

		/// <summary>
		/// Drops entries whose Name is null, empty or only whitespace, e.g. "  " trims to empty and
		/// is removed. A null page is passed on unchanged so the end-of-list signal from GetResult
		/// reaches the caller.
		/// </summary>
		public IList<FacilityTreatingSpecialty> GetFacilityTreatingSpecialties()
		{
			IList<FacilityTreatingSpecialty> list = GetResult(facilityTreatingSpecialtyCommand);
			if (list != null)
			{
				return list.Where(a => a.Name != null && !string.IsNullOrEmpty(a.Name.Trim())).ToList();
			}
			else
			{
				return list;
			}
		}
		/// <summary>
		/// Same blank-name filter and null pass-through, over one page of movement types.
		/// </summary>
		public IList<FacilityMovementType> GetFacilityMovementTypes()
		{
			IList<FacilityMovementType> list = GetResult(facilityMovementTypeCommand);
			if (list != null)
			{
				return list.Where(a => a.Name != null && !string.IsNullOrEmpty(a.Name.Trim())).ToList();
			}
			else
			{
				return list;
			}
		}

		/// <summary>
		/// Same blank-name filter over one page of orderable items.
		/// </summary>
		public IList<OrderableItem> GetOrderableItems()
		{
			IList<OrderableItem> list = GetResult(orderableItemCommand);
			if (list != null)
			{
				return list.Where(a => a.Name != null && !string.IsNullOrEmpty(a.Name.Trim())).ToList();
			}
			else
			{
				return list;
			}
		}

		/// <summary>
		/// Besides blank names, drops names that start with z in either case: "zTest" and "Zone"
		/// are removed, "Surgery" is kept.
		/// </summary>
		public IList<Specialty> GetSpecialties()
		{
			IList<Specialty> list = GetResult(specialtyCommand);
			if (list != null)
			{
				return list.Where(a => a.Name != null && !string.IsNullOrEmpty(a.Name.Trim()) && !a.Name.StartsWith("z", StringComparison.InvariantCultureIgnoreCase)).ToList();
			}
			else
			{
				return list;
			}
		}

		/// <summary>
		/// Pages order statuses with no filtering.
		/// </summary>
		public IList<OrderStatus> GetOrderStatuses()
		{
			return GetResult(orderStatusCommand);
		}

		/// <summary>
		/// Pages medical center divisions, dropping blank names.
		/// </summary>
		public IList<MedicalCenterDivision> GetMedicalCenterDivisions()
		{
			IList<MedicalCenterDivision> list = GetResult(medicalCenterDivisionCommand);
			if (list != null)
			{
				return list.Where(a => a.Name != null && !string.IsNullOrEmpty(a.Name.Trim())).ToList();
			}
			else
			{
				return list;
			}
		}

		/// <summary>
		/// Reads order actions for the given orderable items, optional patient and date window in
		/// one call on the shared command. Wards and order statuses are loaded first, even when the
		/// item list is empty. Any failure is traced and returns null, which callers can tell apart
		/// from the empty list of the no-items case.
		/// </summary>
		public IList<OrderAction> GetOrderActions(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null, IEnumerable<string> orderableItemsIen = null)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - MdwsVistaQuery: Start GetOrderActions", this.session.VistASite.Name);

			CacheWardLocation();
			CacheOrderStatus();
			// No orderable items, null or an empty sequence, returns an empty list without asking
			// the service.
			if (orderableItemsIen == null || orderableItemsIen.Any() == false)
			{
				// This early return skips the end log message.
				return new List<OrderAction>();
			}

			ordersFilterCommand.PatientIen = patientIen;
			ordersFilterCommand.OrderableItemsIen = orderableItemsIen;
			ordersFilterCommand.StartTime = startDate;
			ordersFilterCommand.EndTime = endDate;
			ordersFilterCommand.Client = session.Client;
			ordersFilterCommand.MaxCount = BulkCount;
			ordersFilterCommand.VistaSite = session.VistASite;

			IList<OrderAction> result = null;
			try
			{
				this.session.RunClientAction(() => result = ordersFilterCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = ordersFilterCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetOrderActions - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetOrderActions - exception");
					Tracer.TraceException(e);
				}
			}
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - MdwsVistaQuery: End GetOrderActions", this.session.VistASite.Name);
			return result;
		}

		/// <summary>
		/// Picks one of two commands: with no patient IEN the paged clinic command runs with
		/// MaxCount set and rethrows non-fault errors; with a patient IEN the patient-and-clinic
		/// command runs with no MaxCount, and failures are traced and return null.
		/// </summary>
		public IList<PatientAppointment> GetPatientAppointments(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null, IEnumerable<string> clinicIens = null)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - Start GetPatientAppointments", this.session.VistASite.Name);
			IList<PatientAppointment> result = null;

			// An empty string counts as no patient, same as null.
			if (string.IsNullOrEmpty(patientIen))
			{
				patAppFromClinics.ClinicIens = clinicIens;
				patAppFromClinics.StartDate = startDate;
				patAppFromClinics.EndDate = endDate;
				patAppFromClinics.MaxCount = this.BulkCount;
				try
				{
					this.session.RunClientAction(() => result = patAppFromClinics.Execute(this.querySession));
				}
				catch (Exception e)
				{
					if (e.Message.Contains("Mdws return a fault. Fault msj"))
					{
						this.session.RunClientAction(() => this.session.IsAlive());
						try
						{
							this.session.RunClientAction(() => result = patAppFromClinics.Execute(this.querySession));
						}
						catch (Exception e2)
						{
							if (e2.Message.Contains("Mdws return a fault. Fault msj"))
							{
								this.session.RunClientAction(() => this.session.IsAlive());
							}
							else
							{
								Tracer.TraceMessage("MdwsVistaQuery GetPatientAppointments - exception (second try)");
								Tracer.TraceException(e2);
								throw;
							}
						}
					}
					else
					{
						Tracer.TraceMessage("MdwsVistaQuery GetPatientAppointments - exception");
						Tracer.TraceException(e);
						throw;
					}
				}
			}
			else
			{
				patAppFromClinicsAndPatient.ClinicIens = clinicIens;
				patAppFromClinicsAndPatient.PatientIen = patientIen;
				patAppFromClinicsAndPatient.StartTime = startDate;
				patAppFromClinicsAndPatient.EndTime = endDate;
				try
				{
					// ToList copies whatever sequence Execute returns into a list so it fits
					// result's IList type.
					this.session.RunClientAction(() => result = patAppFromClinicsAndPatient.Execute(this.querySession).ToList());
				}
				catch (Exception e)
				{
					if (e.Message.Contains("Mdws return a fault. Fault msj"))
					{
						this.session.RunClientAction(() => this.session.IsAlive());
						try
						{
							this.session.RunClientAction(() => result = patAppFromClinicsAndPatient.Execute(this.querySession).ToList());
						}
						catch (Exception e2)
						{
							if (e2.Message.Contains("Mdws return a fault. Fault msj"))
							{
								this.session.RunClientAction(() => this.session.IsAlive());
							}
							else
							{
								Tracer.TraceMessage("MdwsVistaQuery GetPatientAppointments 2 - exception (second try)");
								Tracer.TraceException(e2);
							}
						}
					}
					else
					{
						Tracer.TraceMessage("MdwsVistaQuery GetPatientAppointments 2 - exception");
						Tracer.TraceException(e);
					}
				}
			}

			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - End GetPatientAppointments", this.session.VistASite.Name);
			return result;
		}

		/// <summary>
		/// Reads movements in the date window in one call on the shared command after loading
		/// treating specialties and movement types, then attaches a ward and a bed to each
		/// movement. The attaching costs one ward lookup per movement with a ward, and for each bed
		/// one bed lookup plus one ward lookup per assignable ward. Non-fault errors from the read
		/// are rethrown.
		/// </summary>
		public IList<PatientMovement> GetPatientMovements(DateTime? startDate = null, DateTime? endDate = null)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - Start GetPatientMovements", this.session.VistASite.Name);
			CacheTreatingSpecialty();
			CacheTypeOfMovement();

			patientMovementCommand.StartTime = startDate;
			patientMovementCommand.EndTime = endDate;
			patientMovementCommand.MaxCount = this.BulkCount;

			IList<PatientMovement> result = null;

			try
			{
				this.session.RunClientAction(() => result = patientMovementCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = patientMovementCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatientMovements - exception (second try)");
							Tracer.TraceException(e2);
							throw;
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatientMovements - exception");
					Tracer.TraceException(e);
					throw;
				}
			}

			if (result != null && result.Count > 0)
			{
				// Wards are looked up by IEN, from the session cache when read already.
				foreach (var pm in result)
				{
					if (!string.IsNullOrEmpty(pm.WardLocationId))
					{
						pm.Ward = GetWardLocationByIen(pm.WardLocationId);
					}
					// The bed looked up is one below RoomBedId: "42" asks for bed IEN "41". A
					// RoomBedId that is not a whole number makes long.Parse throw, and that
					// exception is not caught here.
					if (!string.IsNullOrEmpty(pm.RoomBedId))
					{
						// anything with a roombed number must have had a bed
						pm.Bed = GetRoomBedByIen((long.Parse(pm.RoomBedId) - 1).ToString());
						// A bed lookup that finds nothing or fails leaves the bed empty.
						if (pm.Bed != null && pm.Bed.WardsWhichCanAssign != null && pm.Bed.WardsWhichCanAssign.Count > 0)
						{
							// Wards is rebuilt from the bed's IENs; lookups that give null are
							// left out.
							pm.Bed.Wards = new List<WardLocation>();
							pm.Bed.WardsWhichCanAssign.ForEach(a =>
							{
								var w = GetWardLocationByIen(a);
								if (w != null)
								{
									pm.Bed.Wards.Add(w);
								}
							});
						}
					}
				}
			}            

			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - End GetPatientMovements", this.session.VistASite.Name);
			return result;
		}

		/// <summary>
		/// Reads scheduled admissions, optionally for one patient, in one call after loading
		/// divisions, treating specialties and wards. Non-fault errors are rethrown; two faults
		/// give null.
		/// </summary>
		public IList<ScheduledAdmission> GetScheduledAdmissions(DateTime? startDate = null, DateTime? endDate = null, string patientIen = null)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - Start GetScheduledAdmissions", this.session.VistASite.Name);
			CacheMedicalCenterDivision();
			CacheTreatingSpecialty();
			CacheWardLocation();

			scheduledAdmissionCommand.PatientIen = patientIen;
			scheduledAdmissionCommand.StartTime = startDate;
			scheduledAdmissionCommand.EndTime = endDate;
			scheduledAdmissionCommand.MaxCount = this.BulkCount;

			IList<ScheduledAdmission> result = null;
			try
			{
				this.session.RunClientAction(() => result = scheduledAdmissionCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = scheduledAdmissionCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetScheduledAdmissions - exception (second try)");
							Tracer.TraceException(e2);
							throw;
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetScheduledAdmissions - exception");
					Tracer.TraceException(e);
					throw;
				}
			}
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - End GetScheduledAdmissions", this.session.VistASite.Name);
			return result;
		}

		/// <summary>
		/// Finds one movement by patient, time and movement type with a new command, then attaches
		/// its ward and bed. Any failure in the read is traced and gives null, and then nothing is
		/// attached.
		/// </summary>
		public PatientMovement GetPatientMovement(string patientIen, DateTime dateTime, MovementTransactionType movementType)
		{
			var command = new GetPatientMovementCommand() { PatientIen = patientIen, DateTime = dateTime, MovementType = movementType };
			PatientMovement result = null;
			try
			{
				this.session.RunClientAction(() => result = command.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = command.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatientMovement - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatientMovement - exception");
					Tracer.TraceException(e);
				}
			}
			if (result != null)
			{
				if (!string.IsNullOrEmpty(result.WardLocationId))
				{
					result.Ward = GetWardLocationByIen(result.WardLocationId);
				}
				// Same one-below bed IEN as in GetPatientMovements: RoomBedId "7" looks up "6".
				if (!string.IsNullOrEmpty(result.RoomBedId))
				{
					// anything with a roombed number must have had a bed
					result.Bed = GetRoomBedByIen((long.Parse(result.RoomBedId) - 1).ToString());
					if (result.Bed != null && result.Bed.WardsWhichCanAssign != null && result.Bed.WardsWhichCanAssign.Count > 0)
					{
						result.Bed.Wards = new List<WardLocation>();
						foreach (var wId in result.Bed.WardsWhichCanAssign)
						{
							result.Bed.Wards.Add(GetWardLocationByIen(wId));
						}
					}
				}
			}
			
			return result;
		}

		/// <summary>
		/// Same as GetPatientMovement but the movement is picked by its own IEN only; ward and bed
		/// are attached the same way, and a failed read gives null.
		/// </summary>
		public PatientMovement GetPatientMovementByIen(string patientMovementIen)
		{
			var command = new GetPatientMovementCommand() { PatientMovementIen = patientMovementIen };
			PatientMovement result = null;
			try
			{
				this.session.RunClientAction(() => result = command.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = command.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatientMovementByIen - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatientMovementByIen - exception");
					Tracer.TraceException(e);
				}
			}
			if (result != null)
			{
				if (!string.IsNullOrEmpty(result.WardLocationId))
				{
					result.Ward = GetWardLocationByIen(result.WardLocationId);
				}
				if (!string.IsNullOrEmpty(result.RoomBedId))
				{
					// anything with a roombed number must have had a bed
					result.Bed = GetRoomBedByIen((long.Parse(result.RoomBedId) - 1).ToString());
					if (result.Bed != null && result.Bed.WardsWhichCanAssign != null && result.Bed.WardsWhichCanAssign.Count > 0)
					{
						result.Bed.Wards = new List<WardLocation>();
						foreach (var wId in result.Bed.WardsWhichCanAssign)
						{
							result.Bed.Wards.Add(GetWardLocationByIen(wId));
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Reads bed switches for the given movement IENs in one call with a new command; failures
		/// are traced and return null.
		/// </summary>
		public IList<BedSwitch> GetBedsSwitch(IEnumerable<string> iens)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - Start GetBedsSwitch", this.session.VistASite.Name);
			var bedSwitchCommand = new ListBedSwitchCommand();
			IList<BedSwitch> result = null;
			bedSwitchCommand.PatientMovementsIEn = iens;
			try
			{
				this.session.RunClientAction(() => result = bedSwitchCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = bedSwitchCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetBedsSwitch - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetBedsSwitch - exception");
					Tracer.TraceException(e);
				}
			}
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - End GetBedsSwitch", this.session.VistASite.Name);
			return result;
		}

		/// <summary>
		/// Returns, as strings, what the cancel-orders command gives for the given order IENs, in
		/// one call; failures are traced and return null.
		/// </summary>
		public IList<string> GetCanceledOrders(IEnumerable<string> iens)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - Start GetCanceledOrders", this.session.VistASite.Name);
			var command = new ListCancelOrdersCommand();
			IList<string> result = null;
			command.OrderIens = iens;
			try
			{
				this.session.RunClientAction(() => result = command.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = command.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetCanceledOrders - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetCanceledOrders - exception");
					Tracer.TraceException(e);
				}
			}
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - End GetCanceledOrders", this.session.VistASite.Name);
			return result;
		}

		/// <summary>
		/// Reads the movements of one admission on the shared command, with a page size of a
		/// twentieth of BulkCount, then attaches ward and bed as GetPatientMovement does. It loads
		/// no reference lists first. Failures in the read are traced and return null.
		/// </summary>
		public IList<PatientMovement> GetPatientMovementsForAdmission(string admissionIen)
		{
			this.patientMovementsByAdmissionCommand.AdmissionIen = admissionIen;
			// Integer division: BulkCount 1000 gives 50, 30 gives 1, anything under 20 gives 0.
			this.patientMovementsByAdmissionCommand.MaxCount = this.BulkCount / 20;
			IList<PatientMovement> result = null;
			try
			{
				this.session.RunClientAction(() => result = this.patientMovementsByAdmissionCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = this.patientMovementsByAdmissionCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatientMovementsForAdmission - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatientMovementsForAdmission - exception");
					Tracer.TraceException(e);
				}
			}

			if (result != null && result.Count > 0)
			{
				foreach (var pm in result)
				{
					if (!string.IsNullOrEmpty(pm.WardLocationId))
					{
						pm.Ward = GetWardLocationByIen(pm.WardLocationId);
					}
					if (!string.IsNullOrEmpty(pm.RoomBedId))
					{
						// anything with a roombed number must have had a bed
						pm.Bed = GetRoomBedByIen((long.Parse(pm.RoomBedId) - 1).ToString());
						if (pm.Bed != null && pm.Bed.WardsWhichCanAssign != null && pm.Bed.WardsWhichCanAssign.Count > 0)
						{
							pm.Bed.Wards = new List<WardLocation>();
							foreach (var wId in pm.Bed.WardsWhichCanAssign)
							{
								pm.Bed.Wards.Add(GetWardLocationByIen(wId));
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Retrieve all PatientMovements Iens between the specified dates.
		/// </summary>
		public IList<PatientMovementIen> GetPatientMovementIens(DateTime startDate, DateTime endDate)
		{
			// Reads movement IENs between two required dates in one call on the shared command; no
			// wards or beds are attached, and failures are traced and return null.
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - Start GetPatientMovementIens", this.session.VistASite.Name);

			patientMovementIensCommand.StartTime = startDate;
			patientMovementIensCommand.EndTime = endDate;
			patientMovementIensCommand.MaxCount = this.BulkCount;

			IList<PatientMovementIen> result = null;
			try
			{
				this.session.RunClientAction(() => result = patientMovementIensCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = patientMovementIensCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetPatientMovementIens - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetPatientMovementIens - exception");
					Tracer.TraceException(e);
				}
			}
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - End GetPatientMovementIens", this.session.VistASite.Name);

			return result;
		}

		/// <summary>
		/// Reads admitted patients on the shared command with the given IEN set as its AdmissionIen
		/// and BulkCount as page size; failures are traced and return null.
		/// </summary>
		public IList<AdmittedPatient> GetAdmittedPatients(string lastPatientMovementIen)
		{
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - Start GetAdmittedPatients", this.session.VistASite.Name);

			this.admittedPatientsCommand.AdmissionIen = lastPatientMovementIen;
			this.admittedPatientsCommand.MaxCount = this.BulkCount;
			IList<AdmittedPatient> result = null;
			try
			{
				this.session.RunClientAction(() => result = this.admittedPatientsCommand.Execute(this.querySession));
			}
			catch (Exception e)
			{
				if (e.Message.Contains("Mdws return a fault. Fault msj"))
				{
					this.session.RunClientAction(() => this.session.IsAlive());
					try
					{
						this.session.RunClientAction(() => result = this.admittedPatientsCommand.Execute(this.querySession));
					}
					catch (Exception e2)
					{
						if (e2.Message.Contains("Mdws return a fault. Fault msj"))
						{
							this.session.RunClientAction(() => this.session.IsAlive());
						}
						else
						{
							Tracer.TraceMessage("MdwsVistaQuery GetAdmittedPatients - exception (second try)");
							Tracer.TraceException(e2);
						}
					}
				}
				else
				{
					Tracer.TraceMessage("MdwsVistaQuery GetAdmittedPatients - exception");
					Tracer.TraceException(e);
				}
			}
			logger.LogFormat(TorsatraLogger.Level.INFO, "{0} - End GetAdmittedPatients", this.session.VistASite.Name);
			return result;
		}

		#endregion
	}
}

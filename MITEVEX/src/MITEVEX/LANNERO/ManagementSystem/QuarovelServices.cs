/*
 * Connects to three OData data services (shop, job and customer) under one base URL and turns
 * their job records into RepairOrder objects, paint material cost lines and paint status entries.
 * The constructor reads the base URL and API key. Initialize must run next: it builds the shop
 * context, checks the user against it, and creates the job and customer contexts that the other
 * public methods use only when that check passes. All three contexts share one SendingRequest
 * handler, which adds the static API key and shop id to each request. Job entities stay tracked
 * between calls until a FlushCache overload detaches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data.Services.Client;
using MITEVEX.LANNERO.ManagementSystem.JobService;
using MITEVEX.LANNERO.ManagementSystem.CustomerService;
using MITEVEX.LANNERO.ManagementSystem.ShopService;

namespace MITEVEX.LANNERO.ManagementSystem
{
    public class QuarovelServices : IManagementSystemService
    {
        /// <summary>
        /// Relative paths resolved against the base URL with new Uri(Uri, string); the trailing
        /// slash keeps entity-set names such as Jobs resolving under the .svc path.
        /// </summary>
        const String _jobsServiceUrl = "RepairOrder/JobService.svc/";
        const String _customersServiceUrl = "RepairOrder/CustomerService.svc/";
        const String _shopServiceUrl = "Shop/ShopService.svc/";

        /// <summary>
        /// Prefix plus the caller's key forms a paint line Description; PostPaintMaterialCosts
        /// matches on that exact text to skip repeat posts.
        /// </summary>
        const String PAINT_MATERIAL_COST_PREFIX = "FEX#";

        const String PAINT_DEPARTMENT = "Paint";
        const String RO_STATUS_COMPLETE = "Complete";
        const String RO_STATUS_INCOMPLETE = "Incomplete";

        JobEntities _jobEntities;
        CustomerEntities _customerEntities;
        ShopEntities _shopEntities;

        String _baseUrl;
        /// <summary>
        /// Static, so every instance sends the key from the most recent constructor call.
        /// </summary>
        static String _apiKey;

        String _username;
        /// <summary>
        /// Static like the API key, so the most recent Initialize decides the shop_id header and
        /// the ShopId filters for every instance.
        /// </summary>
        static String _shopId;

        /// <summary>
        /// Constructor that accepts a connection string in the following form: 
        /// </summary>
        /// <param name="connectionString">
        /// ServiceUrl=[serviceURL];APIKey=[APIKey];
        /// </param>
        public QuarovelServices(String connectionString)
        {
            SetQuarovelServiceParams(connectionString);
        }

        void SetQuarovelServiceParams(String connectionString)
        {
            // For "ServiceUrl=U;APIKey=K;" Split gives "ServiceUrl=U", "APIKey=K" and a trailing
            // empty entry, which Remove("") drops (Remove drops only the first match).
            var connections = connectionString.Split(';').ToList();
            connections.Remove("");
            connections.Remove(";");

            // First throws InvalidOperationException when no entry contains the name; the value is
            // the text after the last '='.
            _baseUrl = connections.First(a => a.Contains("ServiceUrl")).Split('=').Last();
            _apiKey = connections.First(a => a.Contains("APIKey")).Split('=').Last();
        }

        /// <summary>
        /// Stops tracking every entity the job and customer contexts have loaded, so the next
        /// queries start from what the service holds.
        /// </summary>
        public void FlushCache()
        {
            // Both contexts exist only after a successful Initialize; before that this loop meets
            // null.
            foreach (var context in new DataServiceContext[] { _jobEntities, _customerEntities })
            {
                // ToList snapshots the tracked entities because Detach changes the collection
                // being read.
                foreach (var entity in context.Entities.Select(e => e.Entity).ToList())
                {
                    context.Detach(entity);
                }
            }
        }

        /// <summary>
        /// Stops tracking one RO's job with its vehicle, colour, lines and paint lines.
        /// </summary>
        public void FlushCache(string roNumber)
        {
            // Snapshot of everything the job context tracks, so detaching inside the loop does not
            // disturb the enumeration.
            var tracked = _jobEntities.Entities.Select(e => e.Entity).ToList();
            foreach (var job in tracked.OfType<Job>().Where(j => j.RONumber == roNumber))
            {
                var related = job.Lines.Cast<Object>()
                    .Concat(tracked.OfType<PaintLine>().Where(p => p.JobId == job.Id))
                    .Concat(new Object[] { job.Vehicle, job.Vehicle?.Color, job });
                // Vehicle and Color are null when the query that loaded the job did not expand
                // them, so nulls are filtered before Detach.
                foreach (var entity in related.Where(e => e != null).ToList())
                {
                    _jobEntities.Detach(entity);
                }
            }
        }


        public Boolean Initialize(String username, String id)
        {
            // Set before the shop context exists because the request handler reads _shopId on the
            // validation query.
            _shopId = id;
            _username = username;

            _shopEntities = new ShopEntities(new Uri(new Uri(_baseUrl), _shopServiceUrl));
            _shopEntities.SendingRequest += ContextOnSendingRequest;

            // On failure the job and customer contexts are not created, so the job methods cannot
            // be used on this instance.
            if (ValidateQuarovelUser(id, username))
            {
                _jobEntities = new JobEntities(new Uri(new Uri(_baseUrl), _jobsServiceUrl));
                _jobEntities.SendingRequest += ContextOnSendingRequest;
                // The context lives as long as this instance. Jobs tracked by GetOpenROList (Vehicle
                // only) must take the Lines and Color of later queries, so answers overwrite them.
                _jobEntities.MergeOption = MergeOption.OverwriteChanges;

                _customerEntities = new CustomerEntities(new Uri(new Uri(_baseUrl), _customersServiceUrl));
                _customerEntities.SendingRequest += ContextOnSendingRequest;

				return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true only for an active user whose shop id and user name match; any exception
        /// during the query, such as a failed request, yields false.
        /// </summary>
        private Boolean ValidateQuarovelUser(string shopId, string username)
        {
            bool isValidUser = false;

            try
            {
                var user = _shopEntities.Users.Where(u => u.ShopId == shopId && u.UserName == username).FirstOrDefault();

                if (user != null && user.Active == true && user.UserName == username && user.ShopId == shopId)
                {
                    isValidUser = true;
                }
            }
            catch (Exception)
            {

                isValidUser = false;
            }

            return isValidUser;
        }


        private static void ContextOnSendingRequest(object sender, SendingRequestEventArgs e)
        {
            // Every request from the three contexts carries both headers.
            e.RequestHeaders.Add("apiKey", _apiKey);
            e.RequestHeaders.Add("shop_id", _shopId);
        }

        public Double GetRefinishHours(String roNumber)
        {
            // Expands Lines so the paint hours come back in the same response as the job.
            var materialJob = _jobEntities.Jobs.Expand("Lines")
                
                .Where(j => j.RONumber == roNumber && j.ShopId == _shopId);
            // Count and First each send a request, so a found job costs two round trips.
            var job = (materialJob.Count() != 0) ? materialJob.First() : null;

            if (job != null)
            {
                return job.Lines.ToArray().Where(labor => labor.PaintHours.HasValue).Select(labor => labor.PaintHours).ToArray().Sum().Value;
            }
            return 0;
        }

        public RepairOrder GetRO(string roNumber)
        {


			// Expands Vehicle, its Color and Lines so the mapping below reads them without further
			// requests.
			var jobQuery = _jobEntities.Jobs.Expand("Vehicle,Lines").Expand("Vehicle/Color").Where(j => j.RONumber == roNumber && j.ShopId == _shopId);
            var job = (jobQuery.Count() != 0) ? jobQuery.First() : null;

            var ownerQuery = _customerEntities.VehicleOwners.Where(c => c.ShopId == _shopId && c.Contact.JobId == job.Id);
			// job.Id in the owner query is read only when Count runs, and the && makes Count run
			// only when a job was found.
			var vehicleOwner = (job != null && ownerQuery.Count() != 0) ? ownerQuery.First() : null;

            // A null Closed flag counts as closed, so only jobs marked open produce a RepairOrder.
            if (job == null || (job.Closed ?? true))
                return null;

            var ro = new RepairOrder();
            ro.RONumber = job.RONumber;

            
            if (job.DueOutTargetedOn != null)
                ro.TargetDate = job.DueOutTargetedOn.Value;

            if (job.Lines.Count() > 0)
            {
                // Unlike GetRefinishHours, this sums each line's Hours rather than PaintHours.
                ro.RefinishHours = job.Lines.Where(l => l.Hours.HasValue).Select(l => l.Hours).ToArray().Sum().Value;
            }


            ro.Year = job.Vehicle.ModelYear;
            ro.Make = job.Vehicle.MakeDescription;
            ro.Model = job.Vehicle.Model;
            ro.Style = job.Vehicle.BodyStyle;
            ro.ROComplete = false;

            

            if (job.DueInScheduledOn != null)
                ro.ScheduleDate = job.DueInScheduledOn.Value;
            if (job.ArrivedOn != null)
                ro.ArrivalDate = job.ArrivedOn.Value;

            // Owner "Ann" "Lee" gives "Ann Lee"; with no owner the name is empty.
            ro.CustomerName = vehicleOwner!=null ? string.Format("{0} {1}", vehicleOwner.NameFirst, vehicleOwner.NameLast) : "";
            ro.EstimatorName = "";
            

            
            ro.LicensePlate = job.Vehicle.PlateNumber;
            ro.VIN = job.Vehicle.VIN;
            ro.PaintCode1 = job.Vehicle.Color != null ? job.Vehicle.Color.PaintCode1 : "";
            ro.PaintCode2 = job.Vehicle.Color != null ? job.Vehicle.Color.PaintCode2 : "";
            ro.PaintCode3 = job.Vehicle.Color != null ? job.Vehicle.Color.PaintCode3 : "";
            ro.ColorName = job.Vehicle.Color != null ? job.Vehicle.Color.Name : "";
            ro.Notes = GetNotesForJob(job.Id);


            return ro;
        }

        public List<RepairOrder> GetOpenROList()
        {
            // Closed == false leaves out jobs whose flag is null, matching GetRO's treatment of
            // null as closed.
            var jobQuery = _jobEntities.Jobs.Expand("Vehicle").Where(j => j.ShopId == _shopId && j.Closed == false);
            // The service may split results into pages, so GetPagedData follows every continuation
            // link.
            var jobs = GetPagedData(jobQuery, _jobEntities).ToArray();

            var roList = jobs.Select(j => new RepairOrder
            {
                RONumber = j.RONumber,
                Year = j.Vehicle == null ? null : j.Vehicle.ModelYear,
                Make = j.Vehicle == null ? null : j.Vehicle.MakeDescription,
                Model = j.Vehicle == null ? null : j.Vehicle.Model,
                Style = j.Vehicle == null ? null : j.Vehicle.Type,
                ROComplete = false,
            }).ToList();

            return roList;
        }

        private List<T> GetPagedData<T>(IQueryable<T> queryDateJobs, DataServiceContext context)
        {

            // The query must be a DataServiceQuery, otherwise the cast throws
            // InvalidCastException.
            IEnumerable<T> job = ((DataServiceQuery<T>)queryDateJobs).Execute();

            if (job == null)
            {
                return null;
            }

            var jobResults = job.ToList();
            // Each response carries a continuation when more pages remain; three pages of 100 jobs
            // mean three requests and 300 results.
            var loadJobsContinuation = ((QueryOperationResponse)job).GetContinuation();

            while (loadJobsContinuation != null)
            {
                // Executes the next-page link on the given context, so the entities are tracked
                // there too.
                job = context.Execute<T>(loadJobsContinuation.NextLinkUri);

                if (job == null)
                {
                    loadJobsContinuation = null;
                }
                else
                {
                    jobResults.AddRange(job.ToList());
                    loadJobsContinuation = ((QueryOperationResponse)job).GetContinuation();
                }
            }
            return jobResults;
        }

        public void PostPaintMaterialCosts(string roNumber, double priceRetail, double priceCost, string key)
        {
            // Matches on RONumber alone and projects only Id, so the job entity itself is not
            // loaded into the context.
            var jobQuery = _jobEntities.Jobs.Where(j => j.RONumber == roNumber);
            var job = ((DataServiceQuery<Job>)jobQuery).Select((j) => new { Id = j.Id }).FirstOrDefault();

			// Expects the RO to exist; job is null when no job has this number.
			var allPaintLines = _jobEntities.PaintLines.Where(a => a.JobId == job.Id).ToList();

			foreach (var line in allPaintLines)
			{
				// A line with the same prefixed key already exists, so nothing is added and
				// posting the same key twice leaves one line.
				if (line.Description == string.Format("{0}{1}", PAINT_MATERIAL_COST_PREFIX, key))
				{
					return;
				}
			}

            var paintLine = new PaintLine()
            {
                Description = string.Format("{0}{1}", PAINT_MATERIAL_COST_PREFIX, key),
                JobId = job.Id,
                PriceRetail = priceRetail,
                PriceCost = priceCost,
                ShopId = _shopId
            };
            // Queues an insert into the PaintLines set; SaveChanges sends it.
            _jobEntities.AddObject("PaintLines", paintLine);
            _jobEntities.SaveChanges();
        }

        public Dictionary<string, double> GetPaintMaterialCosts(string roNumber)
        {
            var jobQuery = _jobEntities.Jobs.Where(a => a.RONumber == roNumber && a.ShopId == _shopId);

            var job = ((DataServiceQuery<Job>)jobQuery).FirstOrDefault();
            var lineNumber = 0;
            var retVal = new Dictionary<string, double>();

            if (job != null)
            {
                var linesQuery = _jobEntities.PaintLines.Where(p => p.JobId == job.Id && p.ShopId == _shopId);
                var paintLines = ((DataServiceQuery<PaintLine>)linesQuery).ToList();

                foreach (var line in paintLines)
                {
                    // Numbering from 1 keeps keys unique when two lines share a description: lines
                    // "A" at 10.5 and "A" with no price give "Line#1 A" = 10.5 and "Line#2 A" = 0.
                    retVal.Add(string.Format("Line#{0} {1}", ++lineNumber, line.Description),
                        line.PriceRetail == null ? 0.00 : line.PriceRetail.Value);

                }
            }
            // Empty when the RO is not found or has no paint lines.
            return retVal;
        }

        /// <summary>
        /// Adds a paint status entry to the job's status history; an unknown RO sends nothing.
        /// </summary>
        public void PostROStatus(string roNumber, bool isComplete)
        {
            var jobQuery = _jobEntities.Jobs.Where(a => a.RONumber == roNumber && a.ShopId == _shopId);
            var job = ((DataServiceQuery<Job>)jobQuery).FirstOrDefault();

            if (job != null)
            {
                _jobEntities.AddObject("StatusHistories", new StatusHistory()
                {
                    JobId = job.Id,
                    ShopId = _shopId,
                    ChangedOn = DateTime.Now,
                    Department = PAINT_DEPARTMENT,
                    UserName = _username,
                    Status = isComplete ? RO_STATUS_COMPLETE : RO_STATUS_INCOMPLETE
                });
                _jobEntities.SaveChanges();
            }
        }

        /// <summary>
        /// Returns an empty list for any job id, so GetRO's Notes is empty.
        /// </summary>
        private static IEnumerable<String> GetNotesForJob(Int32 jobId)
        {
            try
            {
                var notes = new List<String>();

                return notes;
            }
            catch
            {
                return new List<String>() { "Error Loading Notes..." };
            }
        }
    }
}

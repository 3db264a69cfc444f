/*
 * Wraps a payroll record for JSON. The public constructor copies an IEmployeePayroll into nested
 * JSON models, and GenerateModel turns them back into an EmployeePayroll by calling GenerateModel
 * on each nested model. The private constructor is the one Json.NET uses, and it also runs first
 * under the public one, so every instance starts with an empty state list and the no-country
 * value. Equality and hashing rest on the pay date and the employee's sequence number.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite {
	[JsonObject]
	public class EmployeePayrollJsonModel {

		[JsonConstructor]
		private EmployeePayrollJsonModel() {
			// These defaults remain when the source is null or the JSON omits a property.
			// StateTaxRates must start non-null because the public constructor adds to it without
			// creating it.
			this.PayDate = new Date();
			this.TaxRateGroup = null;
			this.FederalTaxRate = null;
			this.StateTaxRates = new List<TaxRatesJsonModel>();
			this.LocalTaxRate = null;
			this.Employee = null;
			this.Country = Country.NoCountrySelected;
		}

		/// <summary>
		/// Model construction
		/// </summary>
		/// <param name="employeePayroll">Model source</param>
		public EmployeePayrollJsonModel(IEmployeePayroll employeePayroll)
			: this() {
			if (employeePayroll != null) {
				this.PayDate = employeePayroll.PayDate;
				// The group, the federal rate and the employee are wrapped even when the source
				// value is null. The local rate below is wrapped only when present, so
				// LocalTaxRate alone can stay null.
				this.TaxRateGroup = new TaxRateGroupJsonModel(employeePayroll.TaxRateGroup);
				this.FederalTaxRate = new TaxRatesJsonModel(employeePayroll.FederalTaxRate);
				// The source's state rate list must be non-null, since it is enumerated without a
				// check.
				foreach (TaxRates taxRate in employeePayroll.StateTaxRates) {
					TaxRatesJsonModel stateJsonModel = new TaxRatesJsonModel(taxRate);
					this.StateTaxRates.Add(stateJsonModel);
				}
				if (employeePayroll.LocalTaxRate != null) {
					this.LocalTaxRate = new TaxRatesJsonModel(employeePayroll.LocalTaxRate);
				}
				this.Employee = new EmployeeJsonModel(employeePayroll.Employee);
				this.Country = employeePayroll.Country;
			}
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PayDate { get; set; }

		[JsonProperty]
		public TaxRateGroupJsonModel TaxRateGroup { get; set; }

		[JsonProperty]
		public TaxRatesJsonModel FederalTaxRate { get; set; }

		[JsonProperty]
		public List<TaxRatesJsonModel> StateTaxRates { get; set; }

		[JsonProperty]
		public TaxRatesJsonModel LocalTaxRate { get; set; }

		[JsonProperty]
		public EmployeeJsonModel Employee { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), Country.NoCountrySelected)]
		public Country Country { get; set; }

		/// <summary>
		/// Generates the model.
		/// </summary>
		/// <returns>The generated model</returns>	
		public EmployeePayroll GenerateModel() {
			// Employee must be non-null here. An existing record found by pay date and employee
			// sequence number is reused; if the lookup returns null, the parameterless Get
			// supplies one. In both cases the assignments below overwrite its fields.
			EmployeePayroll employeePayroll = EmployeePayroll.Get(this.PayDate, this.Employee.SeqNum);
			if (employeePayroll == null) {
				employeePayroll = EmployeePayroll.Get();
			}
			employeePayroll.PayDate = this.PayDate;
			// TaxRateGroup and FederalTaxRate must be non-null, since their GenerateModel is
			// called without a check.
			employeePayroll.TaxRateGroup = this.TaxRateGroup.GenerateModel();
			employeePayroll.FederalTaxRate = this.FederalTaxRate.GenerateModel();
			List<TaxRates> stateTaxRates = new List<TaxRates>();
			foreach (TaxRatesJsonModel tax in this.StateTaxRates) {
				stateTaxRates.Add(tax.GenerateModel());
			}
			employeePayroll.StateTaxRates = stateTaxRates;
			// When this model has no local rate, the target's LocalTaxRate is left untouched, so a
			// reused record keeps its earlier local rate.
			if (this.LocalTaxRate != null) {
				employeePayroll.LocalTaxRate = this.LocalTaxRate.GenerateModel();
			}
			employeePayroll.Employee = this.Employee.GenerateModel();
			employeePayroll.Country = this.Country;
			return employeePayroll;
		}

		/// <summary>
		/// To string.
		/// </summary>
		public override string ToString() {
			return "EmployeePayrollJsonModel";
		}

		/// <summary>
		/// Equals the specified obj.
		/// </summary>
		/// <param name="obj">Object.</param>
		public override bool Equals(object obj) {
			// Both sides need a non-null Employee. The hash uses only the sequence number, so any
			// two models equal here also hash alike.
			return (obj != null &&
				obj is EmployeePayrollJsonModel &&
				((EmployeePayrollJsonModel)obj).PayDate == this.PayDate &&
				((EmployeePayrollJsonModel)obj).Employee.SeqNum == this.Employee.SeqNum);
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode() {
			return this.Employee.SeqNum.GetHashCode();
		}
	}
}

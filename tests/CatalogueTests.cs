/*
 * Integration tests for the catalogue DAOs, each run against the database given by
 * TestDatabase.Factory. Every test first saves its own rows, mostly named with a
 * TestDatabase.Unique tag, then checks that each finder returns exactly the ids it should,
 * comparing sorted id lists so result order does not matter. Where rows from other tests could
 * also match, results are filtered to this test's material or checked with Contains instead of
 * equality. Calls wrapped in TestDatabase.ClosesItsSessions hand back the wrapped call's result,
 * which the assertions use directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entities;
using Entities.PrimaryKeys;
using HibernateDAO.Factories;
using Xunit;

namespace HibernateDAO.Tests
{
    public class CatalogueTests
    {
        /// <summary>
        /// Projects each row to its id and sorts ascending, so a finder returning ids 7 and 3
        /// equals Sorted(3, 7).
        /// </summary>
        private static List<int> Ids<T>(IEnumerable<T> rows, Func<T, int> id)
        {
            return rows.Select(id).OrderBy(i => i).ToList();
        }

        private static List<int> Sorted(params int[] ids)
        {
            return ids.OrderBy(i => i).ToList();
        }

        [Fact]
        public void MedicinesAndPrescriptionTemplatesAreFoundByNameCodeTemplateAndPrescription()
        {
            DAOFactory factory = TestDatabase.Factory();
            var medicines = factory.CreateMedicineDAO();
            var templates = factory.CreateParamPrescriptionDAO();
            var links = factory.CreateParamPrescription_MedicineDAO();
            // Every code and name below starts with tag, so the prefix searches can only reach
            // rows this test saved.
            string tag = TestDatabase.Unique("med");

            var m1 = new MedicineEntity { MedicineCode = tag + "C1", MedicineName = tag + "Aspirin" };
            var m2 = new MedicineEntity { MedicineCode = tag + "C2", MedicineName = tag + "Bepanthen" };
            medicines.SaveOrUpdate(m1);
            medicines.SaveOrUpdate(m2);
            var p1 = new ParamPrescriptionEntity { ParamPrescriptionCode = tag + "P1", ParamPrescriptionName = tag + "Pain" };
            var p2 = new ParamPrescriptionEntity { ParamPrescriptionCode = tag + "P2", ParamPrescriptionName = tag + "Other" };
            templates.Save(p1);
            templates.Save(p2);
            // Links join m1 to p1 and m2 to p2 only; the examine type points at p1 and none points
            // at p2, which the template queries below rely on.
            var link1 = new ParamPrescription_MedicineEntity { Id = new ParamPrescription_MedicinePK { MedicineID = m1.Id, ParamPrescriptionID = p1.Id } };
            links.Save(link1);
            links.Save(new ParamPrescription_MedicineEntity { Id = new ParamPrescription_MedicinePK { MedicineID = m2.Id, ParamPrescriptionID = p2.Id } });
            factory.CreateExamineTypeDAO().Save(new ExamineTypeEntity { ExamineTypeName = tag, ParamPrescription = p1 });

            Assert.Equal(Sorted(m1.Id), Ids(medicines.SelectMedicineRecordByName(tag + "Asp"), m => m.Id));
            Assert.Equal(Sorted(m1.Id), Ids(TestDatabase.ClosesItsSessions(() => medicines.SelectAllMedicineByParamPrescriptionID(p1.Id)), m => m.Id));
            // Both codes and names start with tag, so "Bep", found inside m2's name
            // tag+"Bepanthen" but not at its start, is what excludes m1.
            Assert.Equal(Sorted(m2.Id), Ids(TestDatabase.ClosesItsSessions(() => medicines.SearchMedicine(tag, "Bep")), m => m.Id));
            Assert.Equal(m1.Id, TestDatabase.ClosesItsSessions(() => medicines.SelectByCode(tag + "C1")).Id);
            // An unknown code yields null rather than an exception.
            Assert.Null(medicines.SelectByCode(tag + "C9"));

            // The code prefix tag+"P" matches both templates, so the name part "Pain" narrows the
            // result to p1.
            Assert.Equal(Sorted(p1.Id), Ids(templates.SearchParamPrescription(tag + "P", "Pain"), p => p.Id));
            Assert.Equal(p2.Id, templates.SelectByCode(tag + "P2").Id);
            // Only p1 is the template of an examine type, so p2 yields an empty list.
            Assert.Equal(Sorted(p1.Id), Ids(templates.SearchParamPrescriptionInExamineType(p1.Id), p => p.Id));
            Assert.Empty(templates.SearchParamPrescriptionInExamineType(p2.Id));

            Assert.Equal(Sorted(m1.Id), Ids(links.SelectByParamPrescriptionID(p1.Id), l => l.Id.MedicineID));
            Assert.Equal(m1.Id, links.SelectById(link1.Id).Medicine.Id);
            // m2 and p1 both exist but were never linked, so a key built from them finds nothing.
            Assert.Null(links.SelectById(new ParamPrescription_MedicinePK { MedicineID = m2.Id, ParamPrescriptionID = p1.Id }));

            // Prescriptions are saved with no fields set; the third detail belongs to other and
            // must not appear when querying by prescription.
            var prescription = new PrescriptionEntity();
            var other = new PrescriptionEntity();
            factory.CreatePrescriptionDAO().Save(prescription);
            factory.CreatePrescriptionDAO().Save(other);
            var details = factory.CreatePrescription_DetailDAO();
            var d1 = new Prescription_DetailEntity { PrescriptionID = prescription.Id };
            var d2 = new Prescription_DetailEntity { PrescriptionID = prescription.Id };
            details.Save(d1);
            details.Save(d2);
            details.Save(new Prescription_DetailEntity { PrescriptionID = other.Id });
            Assert.Equal(Sorted(d1.Id, d2.Id), Ids(details.SelectByPrescriptionId(prescription), d => d.Id));
        }

        [Fact]
        public void MedicineSaveOrUpdateInsertsANewMedicineAndUpdatesAKnownOne()
        {
            var medicines = TestDatabase.Factory().CreateMedicineDAO();
            string tag = TestDatabase.Unique("mso");

            // Id is 0 before the first SaveOrUpdate, so it inserts and sets a generated Id,
            // checked non-zero below.
            var medicine = new MedicineEntity { MedicineCode = tag, MedicineName = "Before" };
            medicines.SaveOrUpdate(medicine);
            Assert.NotEqual(0, medicine.Id);

            // A new object carrying the stored Id updates that row instead of inserting; the
            // lambda returns 0 only because the wrapper takes a function with a result.
            TestDatabase.ClosesItsSessions(() => { medicines.SaveOrUpdate(new MedicineEntity { Id = medicine.Id, MedicineCode = tag, MedicineName = "After" }); return 0; });
            // A name too long for its column fails the save; the session is still closed.
            TestDatabase.ClosesItsSessions(() => Assert.ThrowsAny<Exception>(() => medicines.SaveOrUpdate(new MedicineEntity { MedicineCode = tag, MedicineName = new string('x', 300) })));

            // The failed save added no row: searching by code tag with an empty name part finds
            // only the original, now named "After".
            Assert.Equal("After", medicines.SelectById(medicine.Id).MedicineName);
            Assert.Equal(Sorted(medicine.Id), Ids(medicines.SearchMedicine(tag, ""), m => m.Id));
        }

        [Fact]
        public void MaterialsAndSuppliersAreFoundByNameMaterialLaboAndSupplier()
        {
            DAOFactory factory = TestDatabase.Factory();
            string tag = TestDatabase.Unique("mat");
            var materials = factory.CreateMaterialsDAO();
            var material = new MaterialsEntity { MaterialsName = tag + "Composite" };
            var otherMaterial = new MaterialsEntity { MaterialsName = tag + "Cement" };
            materials.Save(material);
            materials.Save(otherMaterial);
            var receipts = factory.CreateAdditionalMaterialDAO();
            // r1 and r2 are a week apart; the third receipt shares r1's time but belongs to
            // otherMaterial.
            var r1 = new AdditionalMaterialEntity { Material = material, DateReceive = new DateTime(2031, 3, 1, 9, 15, 0) };
            var r2 = new AdditionalMaterialEntity { Material = material, DateReceive = new DateTime(2031, 3, 8, 10, 0, 0) };
            receipts.Save(r1);
            receipts.Save(r2);
            receipts.Save(new AdditionalMaterialEntity { Material = otherMaterial, DateReceive = r1.DateReceive });

            var suppliers = factory.CreateSupplierDAO();
            var labo = new SupplierEntity { Supplier_Name = tag + "Labo", Is_Supplier_Labo = 1 };
            var shop = new SupplierEntity { Supplier_Name = tag + "Shop", Is_Supplier_Labo = 0 };
            suppliers.Save(labo);
            suppliers.Save(shop);
            var supplierMaterials = factory.CreateSupplier_MaterialsDAO();
            supplierMaterials.Save(new Supplier_MaterialsEntity { Id = new Supplier_MaterialsPK { SupplierID = labo.Id, MaterialID = material.Id } });
            supplierMaterials.Save(new Supplier_MaterialsEntity { Id = new Supplier_MaterialsPK { SupplierID = shop.Id, MaterialID = material.Id } });

            Assert.Equal(Sorted(material.Id), Ids(materials.SelectParamMaterialByName(tag + "Comp"), m => m.Id));
            Assert.Equal(Sorted(r1.Id, r2.Id), Ids(receipts.SelectAllByIdMaterial(material.Id), r => r.Id));
            // Start and end are both 2031-03-01 at midnight, yet r1 at 09:15 is found, so the end
            // reaches the end of that day; the Where drops otherMaterial's receipt and other rows
            // of that date.
            Assert.Equal(Sorted(r1.Id), Ids(receipts.SelectAllAdditionalByDateTime(new DateTime(2031, 3, 1), new DateTime(2031, 3, 1))
                .Where(r => r.Material.Id == material.Id), r => r.Id));
            // Both supplier names start with tag, so tag+"Lab" picks out only the lab, while the
            // bare tag with false returns both.
            Assert.Equal(Sorted(labo.Id), Ids(suppliers.SelectSupplierByName(tag + "Lab"), s => s.Id));
            Assert.Equal(Sorted(labo.Id, shop.Id), Ids(suppliers.SelectSupplierByName(tag, false), s => s.Id));
            // Contains rather than equality, since flagged suppliers from other tests also come
            // back.
            List<int> laboIds = Ids(suppliers.SelectAllSupplierByIsLabo(1), s => s.Id);
            Assert.Contains(labo.Id, laboIds);
            Assert.DoesNotContain(shop.Id, laboIds);
            // Both suppliers sell material, yet filtering by labo's id returns one link, whose
            // Supplier reference is loaded with its name.
            var ofLabo = supplierMaterials.SelectSupplier_MaterialsByIdSupplier(labo.Id);
            Assert.Equal(Sorted(material.Id), Ids(ofLabo, l => l.Id.MaterialID));
            Assert.Equal(tag + "Labo", ofLabo[0].Supplier.Supplier_Name);
        }

        [Fact]
        public void AdditionalMaterialsByDateTimeCoverWholeDaysWithBothEndsIncluded()
        {
            DAOFactory factory = TestDatabase.Factory();
            var material = new MaterialsEntity { MaterialsName = TestDatabase.Unique("day") };
            factory.CreateMaterialsDAO().Save(material);
            var receipts = factory.CreateAdditionalMaterialDAO();
            // Times around the queried days, from the last minute before the range to midnight
            // just after it.
            DateTime[] times =
            {
                new DateTime(2032, 5, 9, 23, 59, 0), new DateTime(2032, 5, 10, 0, 0, 0), new DateTime(2032, 5, 11, 12, 0, 0),
                new DateTime(2032, 5, 12, 23, 59, 30), new DateTime(2032, 5, 13, 0, 0, 0),
            };
            var rows = times.Select(t => new AdditionalMaterialEntity { Material = material, DateReceive = t }).ToList();
            rows.ForEach(receipts.Save);

            // The bounds 2032-05-10 15:00 and 2032-05-12 08:00 lose their time of day: rows from
            // 05-10 00:00 to 05-12 23:59:30 match, while 05-09 23:59 and 05-13 00:00 do not, so
            // rows[1] to rows[3] are expected.
            var found = receipts.SelectAllAdditionalByDateTime(new DateTime(2032, 5, 10, 15, 0, 0), new DateTime(2032, 5, 12, 8, 0, 0))
                .Where(r => r.Material.Id == material.Id);

            Assert.Equal(Sorted(rows[1].Id, rows[2].Id, rows[3].Id), Ids(found, r => r.Id));
        }

        [Fact]
        public void ActsExamineTypesDiagnosesAndResourcesAreFoundByNameAndExamineType()
        {
            DAOFactory factory = TestDatabase.Factory();
            string tag = TestDatabase.Unique("act");
            var relatives = factory.createRelativeParamActeDAO();
            var r1 = new RelativeParamActeEntity { Name = tag + "Surgery" };
            var r2 = new RelativeParamActeEntity { Name = tag + "Filling" };
            relatives.Save(r1);
            relatives.Save(r2);
            var acts = factory.CreateParamActDAO();
            var a1 = new ParamActEntity { ParamActCode = tag + "A1", ParamActName = "Extraction", RelativeParamAct = r1 };
            // Both acts share the name Extraction and differ only in code and group, so the group
            // argument is what separates them below.
            var a2 = new ParamActEntity { ParamActCode = tag + "A2", ParamActName = "Extraction", RelativeParamAct = r2 };
            acts.Save(a1);
            acts.Save(a2);
            var examineTypes = factory.CreateExamineTypeDAO();
            var e1 = new ExamineTypeEntity { ExamineTypeName = tag + "First visit" };
            var e2 = new ExamineTypeEntity { ExamineTypeName = tag + "Control" };
            examineTypes.Save(e1);
            examineTypes.Save(e2);
            var typeActs = factory.CreateExamineType_ParamActDAO();
            typeActs.Save(new ExamineType_ParamActEntity { Id = new ExamineType_ParamActPK { ExamineTypeID = e1.Id, ParamActID = a1.Id } });
            typeActs.Save(new ExamineType_ParamActEntity { Id = new ExamineType_ParamActPK { ExamineTypeID = e2.Id, ParamActID = a2.Id } });
            var diagnosis = new DiagnosisEntity { Name = tag + "Caries" };
            factory.CreateDiagnosisDAO().Save(diagnosis);
            var resource = new RecommendedResourcesEntity { Name = tag + "Leaflet" };
            factory.createRecommendedResourcesDAO().Save(resource);

            // With group id 0 and true, both acts match code prefix tag and name "Extr"; with r2's
            // id and false, only a2 does.
            Assert.Equal(Sorted(a1.Id, a2.Id), Ids(acts.SearchBy_Id_Name_IdRelativeParamAct(tag, "Extr", 0, true), a => a.Id));
            Assert.Equal(Sorted(a2.Id), Ids(acts.SearchBy_Id_Name_IdRelativeParamAct(tag, "", r2.Id, false), a => a.Id));
            Assert.Equal(Sorted(r1.Id), Ids(relatives.SelectRelativeParamByName(tag + "Surg"), r => r.Id));
            Assert.Equal(Sorted(e1.Id), Ids(examineTypes.SelectExamineTypeByName(tag + "First"), e => e.Id));
            // e1 is linked only to a1, so e1's links give a1's id through the key's ParamActID.
            Assert.Equal(Sorted(a1.Id), Ids(TestDatabase.ClosesItsSessions(() => typeActs.SelectByExamineType(e1)), t => t.Id.ParamActID));
            Assert.Equal(Sorted(diagnosis.Id), Ids(factory.CreateDiagnosisDAO().SelectDiagnosisByName(tag + "Car"), d => d.Id));
            Assert.Equal(Sorted(resource.Id), Ids(factory.createRecommendedResourcesDAO().SelectRecommendedResourcesByName(tag + "Leaf"), r => r.Id));
        }

        [Fact]
        public void ChairCourseTimePrescriptionAndActMaterialRecordsAreSavedAndLoaded()
        {
            DAOFactory factory = TestDatabase.Factory();
            // These rows have no fields set; each round trip only checks that Save gave an Id that
            // SelectById finds again.
            var chair = new ChairEntity();
            factory.CreateChairDAO().Save(chair);
            Assert.Equal(chair.Id, factory.CreateChairDAO().SelectById(chair.Id).Id);
            var course = new Course_ExamineEntity();
            factory.CreateCourse_ExamineDAO().Save(course);
            Assert.Equal(course.Id, factory.CreateCourse_ExamineDAO().SelectById(course.Id).Id);
            var time = new Time_ExamineEntity();
            factory.CreateTime_ExamineDAO().Save(time);
            Assert.Equal(time.Id, factory.CreateTime_ExamineDAO().SelectById(time.Id).Id);
            var prescription = new PrescriptionEntity();
            factory.CreatePrescriptionDAO().Save(prescription);
            Assert.Equal(prescription.Id, factory.CreatePrescriptionDAO().SelectById(prescription.Id).Id);

            // The act's unique code also serves as the material's name.
            var act = new ParamActEntity { ParamActCode = TestDatabase.Unique("pam") };
            factory.CreateParamActDAO().Save(act);
            var material = new MaterialsEntity { MaterialsName = act.ParamActCode };
            factory.CreateMaterialsDAO().Save(material);
            var key = new ParamAct_MaterialsPK { ParamActID = act.Id, MaterialID = material.Id };
            factory.CreateParamAct_MaterialsDAO().Save(new ParamAct_MaterialsEntity { Id = key });
            // The lookup uses a newly built key with the same two ids, so finding the row and
            // Assert.Equal on key both depend on the key comparing by value.
            Assert.Equal(key, factory.CreateParamAct_MaterialsDAO().SelectById(new ParamAct_MaterialsPK { ParamActID = act.Id, MaterialID = material.Id }).Id);
        }
    }
}

/*
 * A top-level program that builds one DAO factory from the command-line settings and reaches the
 * database only through DAOs made by that factory. The profession is stored before the patients,
 * and both patients hold the same ProfessionEntity object.
 */
using System;
using DAOInterfaces;
using Entities;
using Entities.Commons;
using HibernateDAO.Factories;

// Registers two patients with a profession and lists the patients (without their pictures).
// Arguments: server port dbname user pass (defaults: 127.0.0.1 3306 backend_test backend backend).
string Arg(int i, string fallback) => args.Length > i ? args[i] : fallback;

DAOFactory factory = new DAOFactory();
// Missing arguments fall back to the defaults; a non-numeric port makes int.Parse throw before any
// connection is tried.
factory.InitFactory(new ConnectInfo(Arg(0, "127.0.0.1"), int.Parse(Arg(1, "3306")), Arg(2, "backend_test"),
    Arg(3, "backend"), Arg(4, "backend")));

ProfessionEntity teacher = new ProfessionEntity { ProfessionName = "Giáo viên", ProfessionIDCode = "GV" };
factory.CreateProfessionDAO().Save(teacher);

IPatientDAO patients = factory.CreatePatientDAO();
patients.Save(new PatientEntity { FirstName = "Nguyễn Văn", Name = "An", Birthday = new DateTime(1990, 5, 1),
    Day = 1, Month = 5, Year = 1990, Sex = "Nam", Profession = teacher });
patients.Save(new PatientEntity { FirstName = "Trần Thị", Name = "Bình", Birthday = new DateTime(1985, 9, 12),
    Day = 12, Month = 9, Year = 1985, Sex = "Nữ", Profession = teacher });

// Only the profession's Id is printed, read from the Profession reference of each listed patient.
foreach (PatientEntity patient in patients.SelectAllNotPicture())
    Console.WriteLine($"{patient.Id}: {patient.FirstName} {patient.Name}, born {patient.Birthday:yyyy-MM-dd}, profession {patient.Profession.Id}");

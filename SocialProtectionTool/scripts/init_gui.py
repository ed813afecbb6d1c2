# The input tabs. Tab(id) adds a tab page; each control made after it goes onto that page, in
# this order from top to bottom. Every id and text id has its text in the language file.

Tab("tab_population")
HeadLine("population_head", "population_head")
Description("population_desc", "population_desc")
Table("population", [("pop_young", 0, 0), ("pop_school", 0, 0), ("pop_work", 0, 0), ("pop_old", 0, 0)])

Tab("tab_economy")
HeadLine("economy_head", "economy_head")
FloatNumberBox("gdp", "gdp")
FloatNumberBox("gdp_growth", "gdp_growth")

Tab("tab_benefits")
HeadLine("benefits_head", "benefits_head")
# The answers, the amounts asked for each answer, and how often it is paid.
payments = [("payment_frequency", "payment_frequency", answer, text, times)
            for answer in (1, 2, 3) for (text, times) in (("payment_monthly", 12), ("payment_yearly", 1))]
RadioButton("basic_settings_14", "basic_settings_14",
            [("benefit_children", 1), ("benefit_elderly", 2), ("benefit_both", 3)],
            [("child_benefit", 1, "child_benefit"), ("elderly_benefit", 2, "elderly_benefit"),
             ("child_benefit", 3, "child_benefit"), ("elderly_benefit", 3, "elderly_benefit")],
            payments)
FloatNumberBox("poverty_rate", [("basic_settings_56", 1)], "poverty_rate")
FloatNumberBox("edu_cost", [("basic_settings_54", 1)], "edu_cost")
FloatNumberBox("attendance_benefit", [("basic_settings_30_pre", 1)], "attendance_benefit")
FloatNumberBox("health_cost", [("basic_settings_55", 1)], "health_cost")
SingleRadioButton("admin_share", "admin_share", [("admin_5", 5), ("admin_10", 10)])
PlaceHolder("benefits_placeholder")

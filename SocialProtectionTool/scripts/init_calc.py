# The costs of the scope for each year t from the base year to 30 years on, from the data set
# "data". The population rows are in thousands, amounts in local currency, costs in millions.

population = data["population"]
if population is None:
    raise RuntimeError("There are no population data. Please enter the population first.")
for row in population:
    for people in row:
        if people < 0:
            raise RuntimeError("The population must not be negative. Please correct the population data.")

benefits_for = data["basic_settings_14"]
targeted = data["basic_settings_56"] == 1
education = data["basic_settings_54"] == 1
attendance = data["basic_settings_30_pre"] == 1
health = data["basic_settings_55"] == 1

data.generateNewTmpMatrix("result_costs", 6)
data.generateNewTmpMatrix("result_gdp", 2)
costs = data["result_costs"]
economy = data["result_gdp"]

for t in range(data.StopYear - data.StartYear + 1):
    young, school, work, old = [population[i][t] for i in range(4)]
    cash = 0.0
    if benefits_for in (1, 3):
        cash += data["child_benefit"] * (young + school)
    if benefits_for in (2, 3):
        cash += data["elderly_benefit"] * old
    cash = cash * data["payment_frequency"] / 1000
    if targeted:
        cash = cash * data["poverty_rate"] / 100
    schooling = school * data["edu_cost"] / 1000 if education else 0.0
    attending = school * data["attendance_benefit"] / 1000 if attendance else 0.0
    care = (young + school + work + old) * data["health_cost"] / 1000 if health else 0.0
    administration = cash * data["admin_share"] / 100
    total = cash + schooling + attending + care + administration
    gdp = data["gdp"] * (1 + data["gdp_growth"] / 100) ** t
    for i, cost in enumerate((cash, schooling, attending, care, administration, total)):
        costs[i][t] = cost
    economy[0][t] = gdp
    economy[1][t] = total / gdp * 100

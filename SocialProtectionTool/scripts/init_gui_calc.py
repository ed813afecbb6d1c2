# The result tabs, shown after init_calc has written result_costs and result_gdp. A row or
# chart item with a list of (answer id, value) shows only when the scope has that answer.

Tab("tab_costs")
HeadLine("costs_head", "costs_head")
Description("costs_desc", "costs_desc")
Table("result_costs", [("res_cash", 0, 0),
                       ("res_edu", [("basic_settings_54", 1)], 0, 0),
                       ("res_attendance", [("basic_settings_30_pre", 1)], 0, 0),
                       ("res_health", [("basic_settings_55", 1)], 0, 0),
                       ("res_admin", 0, 0),
                       ("res_total", 0, 0)])
Graph("graph_total", 0, [("result_costs", 5, "res_total", 0)])
StackGraph("graph_parts", 0, [("result_costs", 0, "res_cash", 0),
                              ("result_costs", 1, "res_edu", 0, [("basic_settings_54", 1)]),
                              ("result_costs", 2, "res_attendance", 0, [("basic_settings_30_pre", 1)]),
                              ("result_costs", 3, "res_health", 0, [("basic_settings_55", 1)]),
                              ("result_costs", 4, "res_admin", 0)])

Tab("tab_gdp")
HeadLine("gdp_head", "gdp_head")
Table("result_gdp", [("res_gdp", 0, 0), ("res_share", 0, 2)])
Graph("graph_share", 2, [("result_gdp", 1, "res_share", 0)])

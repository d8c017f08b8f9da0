<Form>
  <PageControl Name="PageTab" />
  <TabPage Name="TabStock" />
  <XWGrid Name="ParamGrid" />
  <GraspButton Name="Ok" Text="确定按钮" />
  <GraspCancelButton Name="Cancel" />
</Form>

<Form>
  <GraspNumberEdit Name="Num" />
  <GraspButton Name="DW" Text="DoDWClick" />
  <GraspButton Name="ZY" Text="DoZYClick" />
  <XWGrid Name="Grid" />
  <MemoEdit Name="Comment" />
  <GraspButton Name="UseSet" Text="DoUseSetClick" />
  <GraspButton Name="Del" Text="DoDelClick" />
  <GraspButton Name="Send" Text="DoSendClick" />
</Form>

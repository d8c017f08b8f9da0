<Form>
  <GraspXWSelectorEdit Name="ChangeType" />
  <GraspButton Name="Change" Text="点击变更按钮" />
  <GraspGrid Name="MainGrid">
    <Column DataField="sl2usercode" />
    <Column DataField="sl2fullname" />
  </GraspGrid>
  <GraspButton Name="SelectAll" Text="全选" />
  <GraspButton Name="NoSelect" Text="全不选" />
  <GraspButton Name="Help" Text="帮助" />
  <GraspButton Name="Confirm" Text="生成草稿按钮按钮" />
  <GraspCancelButton Name="Close" />
</Form>

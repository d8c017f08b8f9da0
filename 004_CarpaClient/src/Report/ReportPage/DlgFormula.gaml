<Form>
  <Label Name="LableTitle" />
  <ListBox Name="AbleItems" />
  <GraspMemoEdit Name="UserFormual" />
  <GraspButton Name="Add" Text="添加加号" />
  <GraspButton Name="Minus" Text="添加减号" />
  <GraspButton Name="Take" Text="添加乘号" />
  <GraspButton Name="Divide" Text="添加除号" />
  <GraspButton Name="LParentheses" Text="添加左括号" />
  <GraspButton Name="RParentheses" Text="添加右括号" />
  <GraspButton Name="Clear" Text="清空" />
  <GraspButton Name="Check" Text="检查" />
  <GraspButton Name="QuickSet" Text="QuickSet" />
  <HBlock Name="Hblock" />
  <GraspButton Name="Confirm" Text="确定" />
</Form>

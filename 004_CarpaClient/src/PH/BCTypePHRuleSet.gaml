<Form>
  <XWGrid Name="GroupGrid" />
  <XWGrid Name="DetailGrid" />
  <Button Name="__button1" Text="AddGroup" />
  <Button Name="__button2" Text="EditGroup" />
  <Button Name="__button3" Text="DelGroup" />
  <Button Name="__button4" Text="Selected" />
</Form>

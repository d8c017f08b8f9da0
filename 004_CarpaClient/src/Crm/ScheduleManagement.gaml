<Form>
  <HiddenField Name="currentdate" />
  <Scheduler Name="scheduler" />
  <Button Name="__button1" Text="点击视图按钮执行的方法" />
  <Button Name="__button2" Text="点击视图按钮执行的方法" />
  <Button Name="__button3" Text="点击视图按钮执行的方法" />
  <Button Name="__button4" Text="日程统计按钮" />
</Form>

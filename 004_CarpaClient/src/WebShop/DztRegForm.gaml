<Form>
  <Button Name="__button1" Text="“立即注册”Hyperlink的超链接事件" />
  <Button Name="__button2" Text="“申请绑定”Hyperlink的超链接事件" />
  <Button Name="__button3" Text="“立即支付”Hyperlink的超链接事件" />
  <Button Name="__button4" Text="“设置登录密码”Hyperlink的超链接事件" />
</Form>
